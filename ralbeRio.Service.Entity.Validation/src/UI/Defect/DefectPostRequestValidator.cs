/*
 * Validates a new defect. Ids and hours must be zero or more, and percent complete must lie
 * between 0 and 100. These values are compared as numbers, not matched as text.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.Defect;
using ralbeRio.Service.Entity.Validation.Common;
namespace ralbeRio.Service.Entity.Validation.UI.Defect
{
    public class DefectPostRequestValidator : ProjectSpecificDtoRequestBaseValidator<DefectPostRequest>
    {
        public DefectPostRequestValidator()
        {
            // Blank titles skip the length check; any other title must be at most 1000 characters.
            this.RuleFor(x => x.Title).Length(0,1000).When(x => !string.IsNullOrWhiteSpace(x.Title));
            this.RuleFor(x => x.AssigneeUserId).GreaterThanOrEqualTo(0);
            this.RuleFor(x => x.FolderId).GreaterThanOrEqualTo(0);
            // Both ends are inclusive, so 0 and 100 pass and 101 fails.
            this.RuleFor(x => x.PctComplete).InclusiveBetween(0,100).WithMessage(MessagesForValidators.PctCompleteFieldMessage);
            this.RuleFor(x => x.OriginalId).GreaterThanOrEqualTo(0);
            this.RuleFor(x => x.OwnerUserId).GreaterThanOrEqualTo(0);
            // Hours are compared with float zero, so 0 passes and any negative value fails.
            this.RuleFor(x => x.ActHrs).GreaterThanOrEqualTo(0f);
            this.RuleFor(x => x.EstHrs).GreaterThanOrEqualTo(0f);
            this.RuleFor(x => x.EstHrsRemaining).GreaterThanOrEqualTo(0f);

        }
    }
}
