/*
 * Registers two-way AutoMapper maps between the domain TestRunResult and its data-layer
 * counterpart, renaming the id and project keys and storing IsStoppedOnFail as a "Y"/"N" string.
 */
using AutoMapper;

using ZALNETIA.Common.Domain;

namespace welvoDor.Service.Entity.Mapping
{
    public class TestRunResultProfile : Profile
    {
        public TestRunResultProfile()
        {
            #region Domain to Data

            CreateMap<TestRunResult, welvoDor.Service.Entity.DataObjects.TestRunResult>()
                .ForMember(x => x.TestRunResultId, o => o.MapFrom(s => s.Id))
                .ForMember(x => x.ProjId, o => o.MapFrom(s => s.ProjectId))
                .ForMember(x => x.IsStoppedOnFail, o => o.MapFrom(s => s.IsStoppedOnFail ? "Y" : "N"));

            #endregion

            #region Data to Domain

            // Only an exact "Y" reads back as true for IsStoppedOnFail. StepCriteria, TestRunId,
            // IterationCnt and IsTokenized are not set from the data object, so they keep whatever
            // the destination already holds.
            CreateMap<welvoDor.Service.Entity.DataObjects.TestRunResult, TestRunResult>()
                .ForMember(x => x.Id, o => o.MapFrom(s => s.TestRunResultId))
                .ForMember(x => x.ProjectId, o => o.MapFrom(s => s.ProjId))
                .ForMember(x => x.IsStoppedOnFail, o => o.MapFrom(s => s.IsStoppedOnFail == "Y"))
                .ForMember(x => x.StepCriteria, o => o.Ignore())
                .ForMember(x => x.TestRunId, o => o.Ignore())
                .ForMember(x => x.IterationCnt, o => o.Ignore())
                .ForMember(x => x.IsTokenized, o => o.Ignore());

            #endregion
        }
    }
}
