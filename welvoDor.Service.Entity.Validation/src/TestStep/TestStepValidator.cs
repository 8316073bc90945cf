/*
 * Validates test step requests. Add only checks that a steps collection exists. Delete, criteria
 * load and single load all need the parent step id along with their own ids. Update checks the
 * step's description and expected result lengths.
 */
using ServiceStack.FluentValidation;
using welvoDor.Service.Entity.DTO.TestStep;
using welvoDor.Service.Entity.Validation.Common;

namespace welvoDor.Service.Entity.Validation.TestStep
{
    /// <summary>
    /// Adding steps only requires the TestSteps collection to be present. No per-step limits are
    /// checked here.
    /// </summary>
    public class TestSteps_AddValidator : AuthenticationDataRequestValidator<TestSteps_Add>
        {
            public TestSteps_AddValidator()
            {
                // An empty collection passes, since only NotNull is applied.
                RuleFor(r => r.TestSteps)
                    .NotNull();
            }
        }

    /// <summary>
    /// Steps are addressed through their parent step id as well as their own ids.
    /// </summary>
    public class TestSteps_DeleteValidator : AuthenticationDataRequestValidator<TestSteps_Delete>
    {
        public TestSteps_DeleteValidator()
        {
            RuleFor(r => r.ParentTestStepId).NotEmpty();
            RuleFor(r => r.TestStepIds).NotNull();
            // Null passes here and is reported by NotNull. A zero-length array fails only this
            // rule.
            RuleFor(r => r.TestStepIds).Must(t => t == null || t.Length > 0);
        }
    }

    public class TestSteps_LoadByCriteriaValidator : AuthenticationDataRequestValidator<TestSteps_LoadByCriteria>
    {
        public TestSteps_LoadByCriteriaValidator()
        {
            RuleFor(r => r.TestStepFilterSettings).NotNull();
            RuleFor(r => r.TestStepFilterSettings.ParentTestStepId).NotEmpty();
            // Both the parent step and the project must be given, and either one missing fails
            // validation.
            RuleFor(r => r.TestStepFilterSettings.ProjectId).NotEmpty();
        }
    }

    public class TestSteps_LoadValidator : AuthenticationDataRequestValidator<TestSteps_Load>
    {
        public TestSteps_LoadValidator()
        {
            RuleFor(r => r.TestStepId).NotEmpty();
            RuleFor(r => r.ParentTestStepId).NotEmpty();
        }
    }

    /// <summary>
    /// TestDescription is 1 to 150 characters and TestExpResult at most 750.
    /// </summary>
    public class TestSteps_UpdateValidator : AuthenticationDataRequestValidator<TestSteps_Update>
    {
        public TestSteps_UpdateValidator()
        {
            RuleFor(r => r.TestStep).NotNull();
            RuleFor(r => r.TestStep.TestDescription).NotNull();
            // An empty "" fails both this rule and MinimumLength(1), while whitespace-only text
            // fails only this rule.
            RuleFor(r => r.TestStep.TestDescription).NotEmpty();
            RuleFor(r => r.TestStep.TestDescription).MinimumLength(1);
            RuleFor(r => r.TestStep.TestDescription).MaximumLength(150);
            // MinimumLength(0) cannot fail, so TestExpResult may be null or empty. 751 characters
            // is the first length rejected.
            RuleFor(r => r.TestStep.TestExpResult).MinimumLength(0);
            RuleFor(r => r.TestStep.TestExpResult).MaximumLength(750);
        }
    }
}
