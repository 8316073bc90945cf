/*
 * Registers AutoMapper maps for test steps: one map from TestStep to the response, and four maps
 * from request shapes onto TestStep. Members that are not configured are matched by name, and
 * every map renames the parameter collection between TestParams and CallToTestParams. The two
 * patch maps write a member only when the source supplies it, so members that are not sent keep
 * whatever the destination step already holds. The post and add maps fill the step from the
 * request alone.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using ralbeRio.Service.Entity.UI.TestStep;

namespace ralbeRio.Service.Entity.Mapping
{
    /// <summary>
    /// Maps the steps of a test: the requests name the called test's parameters TestParams, the domain
    /// CallToTestParams. On a post or patch the request's Id is the test id; a patch's StepId is the step's own id.
    /// </summary>
    public class TestStepProfile : Profile
    {
        public TestStepProfile()
        {
            // Only the parameter collection needs an explicit rule; every other response member is
            // filled by name.
            CreateMap<TestStep, TestStepResponseSingle>()
                .ForMember(d => d.TestParams, o => o.MapFrom(s => s.CallToTestParams));

            // Id is ignored because the request's Id goes to TestId, so the step's own id stays at
            // its default here.
            CreateMap<TestStepPostRequest, TestStep>()
                .ForMember(d => d.Id, o => o.Ignore())
                .ForMember(d => d.TestId, o => o.MapFrom(s => s.Id))
                .ForMember(d => d.CallToTestParams, o => o.MapFrom(s => s.TestParams));

            // Only the parameters are renamed; everything else follows by name.
            CreateMap<TestStepForAdd, TestStep>()
                .ForMember(d => d.CallToTestParams, o => o.MapFrom(s => s.TestParams));

            // Only supplied fields are copied onto the loaded step.
            CreateMap<TestStepPatchRequest, TestStep>()
                .ForMember(d => d.TestId, o => o.MapFrom(s => s.Id))
                .ForMember(d => d.Id, o => o.MapFrom(s => s.StepId))
                .ForMember(d => d.ProjectId, o => o.Ignore())
                .ForMember(d => d.Seq, o => o.Condition(s => s.Seq.HasValue))
                .ForMember(d => d.IsStoppedOnFail, o => o.Condition(s => s.IsStoppedOnFail.HasValue))
                .ForMember(d => d.ScriptSourceId, o => o.Condition(s => s.ScriptSourceId.HasValue))
                .ForMember(d => d.CallToTestId, o => o.Condition(s => s.CallToTestId.HasValue))
                .ForMember(d => d.Step, o => o.Condition(s => s.Step != null))
                .ForMember(d => d.ExpectedResult, o => o.Condition(s => s.ExpectedResult != null))
                .ForMember(d => d.StepCriteria, o => o.Condition(s => s.StepCriteria != null))
                .ForMember(d => d.CallToTestParams, o => { o.Condition(s => s.TestParams != null); o.MapFrom(s => s.TestParams); });

            // This works like the patch request map, except that TestId and ProjectId always keep
            // the loaded step's values and Id is not taken from a StepId. Each condition tests
            // only for null, so an empty Step text or an empty TestParams collection is still
            // written and replaces the stored value.
            CreateMap<TestStepPatchItem, TestStep>()
                .ForMember(d => d.TestId, o => o.Ignore())
                .ForMember(d => d.ProjectId, o => o.Ignore())
                .ForMember(d => d.Seq, o => o.Condition(s => s.Seq.HasValue))
                .ForMember(d => d.IsStoppedOnFail, o => o.Condition(s => s.IsStoppedOnFail.HasValue))
                .ForMember(d => d.ScriptSourceId, o => o.Condition(s => s.ScriptSourceId.HasValue))
                .ForMember(d => d.CallToTestId, o => o.Condition(s => s.CallToTestId.HasValue))
                .ForMember(d => d.Step, o => o.Condition(s => s.Step != null))
                .ForMember(d => d.ExpectedResult, o => o.Condition(s => s.ExpectedResult != null))
                .ForMember(d => d.StepCriteria, o => o.Condition(s => s.StepCriteria != null))
                .ForMember(d => d.CallToTestParams, o => { o.Condition(s => s.TestParams != null); o.MapFrom(s => s.TestParams); });
        }
    }
}
