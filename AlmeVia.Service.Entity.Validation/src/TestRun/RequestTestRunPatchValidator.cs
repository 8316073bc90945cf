/*
 * Accepts a test run status change only when StatusCode is non-empty and exactly matches one entry
 * of the fixed list.
 */
using System.Linq;

using ServiceStack.FluentValidation;

using AlmeVia.Service.Entity.TestRuns;
using AlmeVia.Service.Entity.Validation.Common;

namespace AlmeVia.Service.Entity.Validation.TestRun
{
    public class RequestTestRunPatchValidator : IdentifiableAndProjectSpecificDtoRequestBaseValidator<RequestTestRunPatch>
    {
        private readonly string[] _allowedStatuses;
        
        public RequestTestRunPatchValidator()
        {
            _allowedStatuses = new[]
            {
                "Paused", "Blocked", "Passed", "Failed", 
                "Incomplete", "Skipped", "N/A", "In Progress"
            };
            
            // Matching is ordinal and case-sensitive, so "passed" or "In progress" fail.
            // WithMessage covers only the Must check, so an empty value gets the NotEmpty default
            // message.
            RuleFor(x => x.StatusCode)
                .NotEmpty()
                .Must(x => _allowedStatuses.Contains(x))
                .WithMessage("Unable to update the test run status. The provided status is invalid");
        }
    }
}
