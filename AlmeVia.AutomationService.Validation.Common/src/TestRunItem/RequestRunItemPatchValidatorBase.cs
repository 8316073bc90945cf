/*
 * Validates a partial update of one run item. The identifiers must always be positive, but each
 * optional field is checked only when its HasValue flag marks it as supplied, so absent fields
 * pass. Each nested result is checked by RequestRunResultPatchValidator.
 */
using System.Linq;
using ServiceStack.FluentValidation;
using AlmeVia.AutomationService.DTO.Common.TestRunItem;
using AlmeVia.AutomationService.Validation.Common.Base;
using AlmeVia.AutomationService.Validation.Common.TestRunResult;

namespace AlmeVia.AutomationService.Validation.Common.TestRunItem
{
    public class RequestRunItemPatchValidatorBase<T>: BaseValidator<T> where T: RequestRunItemPatchBase
    {
        private readonly string[] _allowedStatuses;

        public RequestRunItemPatchValidatorBase()
        {
            _allowedStatuses = new[] { "Blocked", "Skipped", "Passed", "Failed", "In Progress", "N/A" };

            RuleFor(t => t.SequenceNumber).GreaterThan(0);
            RuleFor(t => t.RunId).GreaterThan(0);
            RuleFor(t => t.HostId).GreaterThan(0);
            RuleFor(t => t.DateStarted).NotNull().NotEmpty().When(t => t.DateStartedHasValue);
            RuleFor(t => t.DateFinished).NotNull().NotEmpty().When(t => t.DateFinishedHasValue);
            // Runs only when both dates were supplied; a finish earlier than the start fails, and
            // equal times pass.
            RuleFor(t => t.DateFinished).Must((t, c) => t.DateFinished >= t.DateStarted)
                .WithMessage(MessagesForValidators.DateFinishedFieldMessage)
                .When(t => t.DateFinishedHasValue && t.DateStartedHasValue);
            RuleFor(t => t.RunTime).GreaterThanOrEqualTo(0).When(t => t.RunTimeHasValue);
            // Matching is exact and case-sensitive, so "passed" fails; the message appends the
            // allowed values joined by commas.
            RuleFor(t => t.Status).NotEmpty().Must(v => _allowedStatuses.Contains(v))
                .WithMessage(MessagesForValidators.RunItemStatusFieldMessage + string.Join(", ", _allowedStatuses))
                .When(t => t.StatusHasValue);
            RuleFor(t => t.TestRunResults).SetCollectionValidator(new RequestRunResultPatchValidator());

        }
    }
}
