/*
 * Validates test run requests. Adding needs a project, a test set and a test run that lists its
 * tests. Criteria loads need a project id in the filter. Single loads need both the run id and a
 * form id, and updates need only the run object.
 */
using ServiceStack.FluentValidation;
using welvoDor.Service.Entity.DTO.TestRun;
using welvoDor.Service.Entity.Validation.Common;

namespace welvoDor.Service.Entity.Validation.TestRun
{
    public class TestRuns_AddValidator : AuthenticationDataRequestValidator<TestRuns_Add>
    {
        public TestRuns_AddValidator()
        {
            RuleFor(r => r.ProjectId).NotEmpty();
            RuleFor(r => r.TestSetId).NotEmpty();
            // TestRun must be present; TestsIdList is only read through it when it is.
            RuleFor(r => r.TestRun).NotNull();
            // NotEmpty fails on a null or empty TestsIdList, so a run with no tests is rejected.
            RuleFor(r => r.TestRun.TestsIdList).NotEmpty().When(r => r.TestRun != null);
        }
    }

    public class TestRuns_LoadByCriteriaValidator : AuthenticationDataRequestValidator<TestRuns_LoadByCriteria>
    {
        public TestRuns_LoadByCriteriaValidator()
        {
            RuleFor(r => r.TestRunFilterSettings).NotNull();
            RuleFor(r => r.TestRunFilterSettings.ProjectId).NotEmpty();
        }
    }

    public class TestRuns_LoadValidator : AuthenticationDataRequestValidator<TestRuns_Load>
    {
        public TestRuns_LoadValidator()
        {
            RuleFor(r => r.TestRunId).NotEmpty();
            // FormId is required together with TestRunId, and the load fails if either one is
            // missing.
            RuleFor(r => r.FormId).NotEmpty();
        }
    }

    public class TestRuns_UpdateValidator : AuthenticationDataRequestValidator<TestRuns_Update>
    {
        public TestRuns_UpdateValidator()
        {
            RuleFor(r => r.TestRun).NotNull();
        }
    }
}
