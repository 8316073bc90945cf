/*
 * Checks a partial update of one test run item. The item id must be positive, and optional numeric
 * fields are range-checked only when present. A non-blank status must be one of a fixed list. Any
 * supplied steps are each validated by TestStepItemValidator.
 */
using ServiceStack.FluentValidation;
using AlmeVia.AutomationService.Validation.Common.Base;
using AlmeVia.Service.Entity.TestRunItems;
using System.Linq;

namespace AlmeVia.Service.Entity.Validation.TestRunItems
{
    public class RequestTestRunItemPatchValidator : IdentifiableAndProjectSpecificDtoRequestBaseValidator<RequestTestRunItemPatch>
    {
        private readonly string[] _allowedStatuses;

        public RequestTestRunItemPatchValidator()
        {
            // Statuses are matched exactly and case-sensitively by LINQ Contains, so "passed" or
            // "Passed " is rejected.
            _allowedStatuses = new[]
            {
                "Awaiting Run",
                "Blocked",
                "Failed",
                "In Progress",
                "Skipped",
                "Passed",
                "N/A"
            };

            RuleFor(x => x.ItemId).GreaterThan(0);
            // Zero is valid for run time and both ids; a null value skips its check entirely.
            RuleFor(x => x.RunTime).GreaterThanOrEqualTo(0).When(x => x.RunTime.HasValue);
            RuleFor(x => x.RunByUserId).GreaterThanOrEqualTo(0).When(x => x.RunByUserId.HasValue);
            RuleFor(x => x.RunByHostId).GreaterThanOrEqualTo(0).When(x => x.RunByHostId.HasValue);
            // A null or blank status skips both checks. A non-blank one must be 1 to 100
            // characters and be in the list. The custom message attaches only to the list check,
            // so a 101-character status gets the default length message.
            RuleFor(x => x.StatusCode).Length(1, 100).Must(x => _allowedStatuses.Contains(x)).When(x => BaseValidator<RequestTestRunItemPatch>.NotNullOrWhitespace(x.StatusCode)).WithMessage("Unable to update the test run item status. The provided status is invalid");
            // Steps are validated only when the list is non-null and non-empty, so omitting steps
            // or sending an empty list passes.
            When(request => request.Steps != null && request.Steps.Any(),
                () =>
                {
                    RuleFor(request => request.Steps)
                        .SetCollectionValidator(new TestStepItemValidator());
                });
        }
    }
}
