/*
 * Validates a test run save request, requiring a positive TestRunId and a non-empty StatusCode
 * drawn from a fixed list of status names.
 */
using ralbeRio.Service.Entity.TestRunner.TestRun;
using ServiceStack.FluentValidation;
using System;
using System.Linq;

namespace ralbeRio.Service.Entity.Validation.TestRunner.TestRun
{
    public class TestRunSaveRunPostRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestRunSaveRunPostRequest>
    {
        /// <summary>
        /// Matched with Contains using default string equality, so the check is exact and
        /// case-sensitive: "passed" or "Passed " is rejected.
        /// </summary>
        private readonly string[] _allowedStatuses = new string[] { "Paused", "Blocked", "Passed", "Failed", "Incomplete", "Skipped", "N/A", "In Progress" };

        public TestRunSaveRunPostRequestValidator()
        {
            RuleFor(x => x.TestRunId).GreaterThan(0);
            // The custom message attaches only to the Must check; an empty status fails NotEmpty
            // with its default message instead.
            RuleFor(x => x.StatusCode).NotEmpty().Must(x => _allowedStatuses.Contains(x))
                                             .WithMessage("Unable to update the test run status. The provided status is invalid");
        }
    }
}
