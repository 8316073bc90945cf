/*
 * Validates a partial defect update, in which a field is checked only when its paired HasValue
 * flag is set, so fields the caller left out are skipped. Rules for one field run independently,
 * so a flagged value can collect several errors. Custom fields are each passed to their own
 * validator.
 */
using AlmeVia.AutomationService.Validation.Common.Base;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Defects;
using AlmeVia.Service.Entity.Validation.Common;
using ServiceStack.FluentValidation;

namespace AlmeVia.Service.Entity.Validation.Defect
{
    public class RequestDefectPatchValidator : IdentifiableAndProjectSpecificDtoRequestBaseValidator<RequestDefectPatch>
    {
        public RequestDefectPatchValidator()
        {
            // A flagged title must not be null or whitespace. The length rule below runs only for
            // a non-blank title, so a blank title reports just this message and no second length
            // error.
            RuleFor(t => t.Title).Must(NotNullOrWhitespace)
                .When(t => t.TitleHasValue)
                .WithMessage(MessagesForValidators.TitleFieldMessage);
            RuleFor(t => t.Title).Length(1, 255)
                .When(t => NotNullOrWhitespace(t.Title));
            // Status follows the same pattern as Title, with a 100-character limit instead of 255.
            RuleFor(t => t.Status).Must(NotNullOrWhitespace)
                .When(t => t.StatusHasValue)
                .WithMessage(MessagesForValidators.StatusFieldMessage);
            RuleFor(t => t.Status).Length(1, 100)
                .When(t => NotNullOrWhitespace(t.Status));
            // These code fields may be flagged and still null, which clears them. Only a non-null
            // value is limited to 100 characters, and an empty string passes.
            RuleFor(t => t.HowFoundCode).Length(0, 100)
                .When(t => t.HowFoundCodeHasValue && t.HowFoundCode != null);
            RuleFor(t => t.SeverityCode).Length(0, 100)
                .When(t => t.SeverityCodeHasValue && t.SeverityCode != null);
            RuleFor(t => t.FunctionalAreaCode).Length(0, 100)
                .When(t => t.FunctionalAreaCodeHasValue && t.FunctionalAreaCode != null);
            RuleFor(t => t.PriorityCode).Length(0, 100)
                .When(t => t.PriorityCodeHasValue && t.PriorityCode != null);
            RuleFor(t => t.IssueCode).Length(0, 100)
                .When(t => t.IssueCodeHasValue && t.IssueCode != null);
            // The percentage is inclusive at both ends: 0 and 100 pass, while 101 or -1 fail.
            RuleFor(t => t.PctComplete).GreaterThanOrEqualTo(0).LessThanOrEqualTo(100)
                .When(t => t.PctCompleteHasValue);
            // Unlike StepsToRepro below, a flagged non-null description must have at least one
            // character, so an empty string is rejected.
            RuleFor(t => t.Description).Length(1, 65000)
                .When(t => t.DescriptionHasValue && t.Description != null);
            RuleFor(t => t.StepsToRepro).Length(0, 65000)
                .When(t => t.StepsToReproHasValue && t.StepsToRepro != null);
            RuleFor(t => t.ActHrs).GreaterThanOrEqualTo(0)
                .When(t => t.ActHrsHasValue);
            RuleFor(t => t.EstHrs).GreaterThanOrEqualTo(0)
                .When(t => t.EstHrsHasValue);
            RuleFor(t => t.EstHrsRemaining).GreaterThanOrEqualTo(0)
                .When(t => t.EstHrsRemainingHasValue);
            RuleFor(t => t.ActualResults).Length(0, int.MaxValue)
                .When(t => t.ActualResultsHasValue);
            RuleFor(t => t.ExpectedResults).Length(0, int.MaxValue)
                .When(t => t.ExpectedResultsHasValue);
            // User and folder ids only need to be non-negative, so zero passes.
            RuleFor(t => t.AssigneeUserId).GreaterThanOrEqualTo(0)
                .When(t => t.AssigneeUserIdHasValue);
            RuleFor(t => t.OwnerUserId).GreaterThanOrEqualTo(0)
                .When(t => t.OwnerUserIdHasValue);
            RuleFor(t => t.FolderId).GreaterThanOrEqualTo(0)
                .When(t => t.FolderIdHasValue);
            RuleFor(t => t.ModuleCode).Length(0, 100)
                .When(t => t.ModuleCodeHasValue);
            RuleFor(t => t.ResolutionCode).Length(0, 100)
                .When(t => t.ResolutionCodeHasValue);
            RuleFor(t => t.Resolution).Length(0, int.MaxValue)
                .When(t => t.ResolutionHasValue);
            RuleFor(t => t.SoftwareVersionCode).Length(0, 100)
                .When(t => t.SoftwareVersionCodeHasValue);
            // Each element of CustomFields is checked by CustomFieldValidator.
            RuleFor(t => t.CustomFields).SetCollectionValidator(new CustomFieldValidator());
        }
    }
}
