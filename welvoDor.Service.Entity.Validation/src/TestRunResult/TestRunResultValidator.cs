/*
 * Validates test run result requests. Criteria loads and single loads are both scoped by
 * TestRunId, and an update only requires the result object.
 */
using ServiceStack.FluentValidation;
using welvoDor.Service.Entity.DTO.TestRunResult;
using welvoDor.Service.Entity.Validation.Common;

namespace welvoDor.Service.Entity.Validation.TestRunResult
{
    public class TestRunResults_LoadByCriteriaValidator : AuthenticationDataRequestValidator<TestRunResults_LoadByCriteria>
    {
        public TestRunResults_LoadByCriteriaValidator()
        {
            RuleFor(r => r.TestRunResultFilterSettings).NotNull();
            RuleFor(r => r.TestRunResultFilterSettings.TestRunId).NotEmpty();
            // FormId is read from the request itself rather than from the filter settings, and it
            // is required together with the filter's TestRunId.
            RuleFor(r => r.FormId).NotEmpty();
        }
    }

    public class TestRunResults_LoadValidator : AuthenticationDataRequestValidator<TestRunResults_Load>
    {
        public TestRunResults_LoadValidator()
        {
            RuleFor(r => r.TestRunResultId).NotEmpty();
            RuleFor(r => r.TestRunId).NotEmpty();
        }
    }

    public class TestRunResults_UpdateValidator : AuthenticationDataRequestValidator<TestRunResults_Update>
    {
        public TestRunResults_UpdateValidator()
        {
            RuleFor(r => r.TestRunResult).NotNull();
        }
    }
}
