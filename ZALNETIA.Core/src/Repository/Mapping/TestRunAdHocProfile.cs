using AutoMapper;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    /// <summary>
    /// The run-manager report's rows as TestRunsAdHocRepository reads them. Members not listed map
    /// by matching name; the custom values are filled from the run items afterwards.
    /// </summary>
    public class TestRunAdHocProfile : Profile
    {
        public TestRunAdHocProfile()
        {
            // A row without a project keeps ProjectId 0.
            CreateMap<ViewTestRunsAdHoc, TestRunAdHoc>()
                .ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjId ?? 0))
                .ForMember(d => d.CustomValues, o => o.Ignore());
        }
    }
}
