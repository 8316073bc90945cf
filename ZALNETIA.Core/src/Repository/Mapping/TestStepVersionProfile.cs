/*
 * Converts test step versions between the domain object and two stored row shapes, a table row and
 * a view row, in both directions. The IsStoppedOnFail flag is stored as "Y"/"N" text, and the
 * parameter dictionary goes through separate serializer and deserializer resolvers for table and
 * view. Members that exist on only one side are ignored.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class TestStepVersionProfile : Profile
    {
        public TestStepVersionProfile()
        {
            // A CallToTestId of 0 means no called test and is written as null; the reverse map
            // turns null back into 0, so 0 survives a round trip.
            CreateMap<TestStepVersion, TableTestStepsVersionHistory>()
                .ForMember(d => d.IsStoppedOnFail, o => o.MapFrom
                (s => s.IsStoppedOnFail ? "Y" : "N"))
                .ForMember(d => d.CallToTestId, o => o.MapFrom
                (s => s.CallToTestId == 0 ? null : (int?)s.CallToTestId))
                .ForMember(d => d.CallToTestParams, o => o.MapFrom<StringDictSerializer>())
                .ForMember(d => d.FormatVersion, o => o.Ignore());

            // Any stored flag other than exactly "Y" reads as false, including null or "y". Names,
            // titles and counts are not in the table row, so they are left unset here.
            CreateMap<TableTestStepsVersionHistory, TestStepVersion>()
                .ForMember(d => d.IsStoppedOnFail, o => o.MapFrom
                (s => s.IsStoppedOnFail == "Y"))
                .ForMember(d => d.CallToTestId, o => o.MapFrom
                (s => s.CallToTestId ?? 0))
                .ForMember(d => d.CallToTestParams, o => o.MapFrom<StringDictDeserializer>())
                .ForMember(d => d.Title, o=>o.Ignore())
                .ForMember(d => d.CallToTestTitle, o=>o.Ignore())
                .ForMember(d =>d.ScriptName, o=>o.Ignore())
                .ForMember(d => d.NbrFiles, o => o.Ignore())
                .ForMember(d => d.CreateUserName, o => o.Ignore())
                .ForMember(d => d.UserName, o => o.Ignore())
                .ForMember(d => d.ProjectId, o => o.Ignore());

            // ProjectId is renamed to ProjId. CallToTestId is copied by name, without the
            // 0-to-null conversion the table map applies.
            CreateMap<TestStepVersion, ViewTestStepsVersionHistory>()
                .ForMember(d => d.ProjId, o => o.MapFrom
                (s => s.ProjectId))
                .ForMember(d => d.IsStoppedOnFail, o => o.MapFrom
                (s => s.IsStoppedOnFail ? "Y" : "N"))
                .ForMember(d => d.CallToTestParams, o => o.MapFrom<ViewStringDictSerializer>())
                .ForMember(d => d.FormatVersion, o => o.Ignore());

            // CallToTestId is not read from the view row, so it keeps whatever value the
            // destination already has.
            CreateMap<ViewTestStepsVersionHistory, TestStepVersion>()
                .ForMember(d => d.ProjectId, o => o.MapFrom
                (s => s.ProjId))
                .ForMember(d => d.IsStoppedOnFail, o => o.MapFrom
                (s => s.IsStoppedOnFail == "Y"))
                .ForMember(d => d.CallToTestParams, o => o.MapFrom<ViewStringDictDeserializer>())
                .ForMember(d => d.CallToTestId, o => o.Ignore());
        }
    }
}
