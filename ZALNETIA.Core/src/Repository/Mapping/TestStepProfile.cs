/*
 * Registers AutoMapper conversions in both directions between the domain TestStep and two database
 * models, ViewTestStep and TableTestStep. The stop-on-fail flag becomes "Y"/"N" text, a zero
 * call-to-test id becomes null and back, and call parameters pass through GetCallToTestParams
 * going out and GetCallToTestParamsForJson coming in.
 */
using AutoMapper;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    public partial class TestStepProfile : Profile
    {
        /// <summary> Create mappings between entity types and a business object </summary>
        public TestStepProfile()
        {
            // ProjectId goes to ProjId, true gives "Y", and an id of 0 gives null while 7 stays 7;
            // FormatVersion is left unset.
            CreateMap<Common.Domain.TestStep, ViewTestStep>()
                .ForMember(d => d.ProjId, o => o.MapFrom(s => s.ProjectId))
                .ForMember(d => d.IsStoppedOnFail, o => o.MapFrom(s => s.IsStoppedOnFail ? "Y" : "N"))
                .ForMember(d => d.CallToTestId, o => o.MapFrom(s => s.CallToTestId == 0 ? new int?() : s.CallToTestId))
                .ForMember(d => d.CallToTestParams, o => o.MapFrom(s => GetCallToTestParams(s.CallToTestParams)))
                .ForMember(d => d.FormatVersion, o => o.Ignore())
              ;
            // Only an exact "Y" yields true, so "y", "N" or null all give false; a null id becomes
            // 0, and the three step collections are not filled.
            CreateMap<ViewTestStep, Common.Domain.TestStep>()
                .ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjId))
                .ForMember(d => d.IsStoppedOnFail, o => o.MapFrom(s => s.IsStoppedOnFail == "Y"))
                .ForMember(d => d.CallToTestId, o => o.MapFrom(s => s.CallToTestId == null ? 0 : s.CallToTestId))
                .ForMember(d => d.CallToTestParams, o => o.MapFrom(s => GetCallToTestParamsForJson(s.CallToTestParams)))
                .ForMember(d => d.Steps, o => o.Ignore())
              .ForMember(d => d.StepsExpanded, o => o.Ignore())
              .ForMember(d => d.ExpectedResultExpanded, o => o.Ignore())
              ;

            // Uses the same flag, id and parameter conversions as the view map, with no ProjectId
            // rename.
            CreateMap<Common.Domain.TestStep, TableTestStep>()
                .ForMember(d => d.IsStoppedOnFail, o => o.MapFrom(s => s.IsStoppedOnFail ? "Y" : "N"))
                .ForMember(d => d.CallToTestId, o => o.MapFrom(s => s.CallToTestId == 0 ? new int?() : s.CallToTestId))
                .ForMember(d => d.FormatVersion, o => o.Ignore())
                .ForMember(d => d.CallToTestParams, o => o.MapFrom(s => GetCallToTestParams(s.CallToTestParams)));

            // Title, script name, file count, user names, project id, call-to-test title and the
            // step collections keep their default values; a null ScriptSourceId becomes 0.
            CreateMap<TableTestStep, Common.Domain.TestStep>()
                .ForMember(d => d.IsStoppedOnFail, o => o.MapFrom(s => s.IsStoppedOnFail == "Y"))
                .ForMember(d => d.CallToTestId, o => o.MapFrom(s => s.CallToTestId ?? 0))
                .ForMember(d => d.Title, o => o.Ignore())
                .ForMember(d => d.ScriptName, o => o.Ignore())
                .ForMember(d => d.NbrFiles, o => o.Ignore())
                .ForMember(d => d.CreateUserName, o => o.Ignore())
                .ForMember(d => d.UserName, o => o.Ignore())
                .ForMember(d => d.ProjectId, o => o.Ignore())
                .ForMember(d => d.Steps, o => o.Ignore())
              .ForMember(d => d.StepsExpanded, o => o.Ignore())
              .ForMember(d => d.ExpectedResultExpanded, o => o.Ignore())
              .ForMember(d => d.ScriptSourceId, o => o.MapFrom(s => s.ScriptSourceId ?? 0))
                .ForMember(d => d.CallToTestParams, o => o.MapFrom(s => GetCallToTestParamsForJson(s.CallToTestParams)))              
              .ForMember(d => d.CallToTestTitle, o => o.Ignore())
              ;
        }
    }
}
