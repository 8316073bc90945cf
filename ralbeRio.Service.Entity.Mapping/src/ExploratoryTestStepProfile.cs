/*
 * Sets up AutoMapper conversions between exploratory test step request and response types and the
 * domain entity. Reads map the entity out to a response, while create, patch and update requests
 * map into the entity. The patch and update maps copy a member only when the request supplies it
 * (non-null, or HasValue for nullable values). Mapping onto an existing entity therefore keeps its
 * stored values for omitted fields. None of the request maps sets UserId.
 */
using AutoMapper;
using ExploratoryTestStepDomainEntity = ZALNETIA.Common.Domain.ExploratoryTestStep;
using ExploratoryTestStepResponseSingle = ralbeRio.Service.Entity.ExploratoryTesting.TestStep.ExploratoryTestStepResponseSingle;
using ExploratoryTestStepPostRequest = ralbeRio.Service.Entity.ExploratoryTesting.TestStep.ExploratoryTestStepPostRequest;
using ExploratoryTestStepPatchRequest = ralbeRio.Service.Entity.ExploratoryTesting.TestStep.ExploratoryTestStepPatchRequest;
using ExploratoryTestStepForUpdate = ralbeRio.Service.Entity.ExploratoryTesting.TestStep.ExploratoryTestStepForUpdate;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.Mapping
{
    public class ExploratoryTestStepProfile : Profile
    {
        public ExploratoryTestStepProfile()
        {
            // Matches members by name only, with no custom rules.
            CreateMap<ExploratoryTestStepDomainEntity, ExploratoryTestStepResponseSingle>();

            // If the request has no StatusCode, the entity gets the string form of the Passed
            // status. The request's Id fills TestId.
            CreateMap<ExploratoryTestStepPostRequest, ExploratoryTestStepDomainEntity>()
                .ForMember(d => d.StatusCode, o => o.MapFrom(s => (s.StatusCode != null) ? s.StatusCode : ExploratoryTestStepStatusUtilities.ConvertToString(ExploratoryTestStepStatus.Passed)))
                .ForMember(x => x.TestId, o => o.MapFrom(s => s.Id))
                .ForMember(x => x.UserId, o => o.Ignore());

            // Here the request's Id is the test id and StepId becomes the entity's own Id. If Seq
            // is null, for example, the target's existing Seq is left unchanged.
            CreateMap<ExploratoryTestStepPatchRequest, ExploratoryTestStepDomainEntity>()
                .ForMember(x => x.TestId, o => o.MapFrom(s => s.Id))
                .ForMember(x => x.Id, o => o.MapFrom(s => s.StepId))
                .ForMember(x => x.Seq, o => o.Condition(s => s.Seq.HasValue))
                .ForMember(x => x.IsStoppedOnFail, o => o.Condition(s => s.IsStoppedOnFail.HasValue))
                .ForMember(x => x.StatusCode, o => o.Condition(s => s.StatusCode != null))
                .ForMember(x => x.Step, o => o.Condition(s => s.Step != null))
                .ForMember(x => x.ExpectedResult, o => o.Condition(s => s.ExpectedResult != null))
                .ForMember(x => x.ActualResult, o => o.Condition(s => s.ActualResult != null))
                .ForMember(x => x.UserId, o => o.Ignore());

            // TestId and ProjectId are ignored, so they keep whatever the target entity already
            // holds.
            CreateMap<ExploratoryTestStepForUpdate, ExploratoryTestStepDomainEntity>()
                .ForMember(x => x.Seq, o => o.Condition(s => s.Seq.HasValue))
                .ForMember(x => x.IsStoppedOnFail, o => o.Condition(s => s.IsStoppedOnFail.HasValue))
                .ForMember(x => x.StatusCode, o => o.Condition(s => s.StatusCode != null))
                .ForMember(x => x.Step, o => o.Condition(s => s.Step != null))
                .ForMember(x => x.ExpectedResult, o => o.Condition(s => s.ExpectedResult != null))
                .ForMember(x => x.ActualResult, o => o.Condition(s => s.ActualResult != null))
                .ForMember(x => x.UserId, o => o.Ignore())
                .ForMember(x => x.TestId, o => o.Ignore())
                .ForMember(x => x.ProjectId, o => o.Ignore()); 
        }
    }
}
