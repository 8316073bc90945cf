/*
 * Validates a new test run request: one of TestId and TestSetId must be positive while the other
 * is zero, and the config, release and host ids must be non-negative.
 */
using ServiceStack.FluentValidation;
using AlmeVia.AutomationService.Validation.Common.Base;
using AlmeVia.Service.Entity.TestRuns;

namespace AlmeVia.Service.Entity.Validation.TestRun
{
    public class RequestTestRunPostValidator : BaseValidator<RequestTestRunPost>
    {
        public RequestTestRunPostValidator()
        {
            // Exactly one of TestId and TestSetId must be provided
            RuleFor(x => x.TestId).GreaterThan(0).When(x => x.TestSetId == 0);
            // With TestId 5 and TestSetId 3, both rules requiring zero fail; with both at 0, both
            // GreaterThan rules fail.
            RuleFor(x => x.TestId).Equal(0).When(x => x.TestSetId > 0);
            RuleFor(x => x.TestSetId).GreaterThan(0).When(x => x.TestId == 0);
            RuleFor(x => x.TestSetId).Equal(0).When(x => x.TestId > 0);
            
            RuleFor(x => x.TestConfigId).GreaterThanOrEqualTo(0);
            RuleFor(x => x.ReleaseId).GreaterThanOrEqualTo(0);
            RuleFor(x => x.RunByHostId).GreaterThanOrEqualTo(0);
        }
    }
}
