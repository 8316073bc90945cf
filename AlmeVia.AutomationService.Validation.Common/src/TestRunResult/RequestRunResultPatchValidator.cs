/*
 * Checks each nested result in a run-item patch. Status has no When condition, so it is always
 * required and must exactly match one of five values; unlike run-item status, "In Progress" is
 * rejected here.
 */
using ServiceStack.FluentValidation;
using AlmeVia.AutomationService.DTO.Common.TestRunItem;
using AlmeVia.AutomationService.Validation.Common.Base;
using System.Linq;

namespace AlmeVia.AutomationService.Validation.Common.TestRunResult
{
    public class RequestRunResultPatchValidator : BaseValidator<RequestRunResultPatch>
    {
        private readonly string[] _allowedStatuses;

        public RequestRunResultPatchValidator()
        {
            _allowedStatuses = new[] { "Blocked", "Skipped", "Passed", "Failed", "N/A" };

            RuleFor(t => t.Status).NotEmpty()
                .Must(v => _allowedStatuses.Contains(v))
                .WithMessage(MessagesForValidators.RunResultStatusFieldMessage + string.Join(", ", _allowedStatuses));
        }
    }
}
