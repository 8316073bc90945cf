/*
 * Checks a partial project task update, applying each field rule only when that field's HasValue
 * flag says the request supplied it, so fields left out of the patch are never checked. Text
 * fields may be sent as null to pass their length limits, while numeric fields must not be
 * negative.
 */
using ServiceStack.FluentValidation;
using AlmeVia.AutomationService.Validation.Common.Base;
using AlmeVia.Service.Entity.ProjectTask;
using AlmeVia.Service.Entity.Validation.Common;

namespace AlmeVia.Service.Entity.Validation.ProjectTask
{
    /// <summary>
    /// Validation rule for RequestProjectTask Patch.
    /// Unspecified .NET properties are ignored
    /// </summary>
    public class RequestProjectTaskPatchValidator : IdentifiableAndProjectSpecificDtoRequestBaseValidator<RequestProjectTaskPatch>
    {
        public RequestProjectTaskPatchValidator()
        {
            // A supplied title must not be blank. The length rule below is gated on a non-blank
            // title instead of TitleHasValue, so a whitespace title reports only this message and
            // not a second length error.
            RuleFor(t => t.Title).Must(NotNullOrWhitespace).When(t => t.TitleHasValue).WithMessage(MessagesForValidators.TitleFieldMessage);
            RuleFor(t => t.Title).Length(1, 255).When(t => NotNullOrWhitespace(t.Title));

            // The null check lets a supplied null through, while a 101-character code fails.
            RuleFor(t => t.PriorityCode).Length(0, 100).When(t => t.PriorityCodeHasValue && t.PriorityCode != null);

            RuleFor(t => t.Grouping).Length(0, 50).When(t => t.GroupingHasValue && t.Grouping != null);

            RuleFor(t => t.SubGrouping).Length(0, 50).When(t => t.SubGroupingHasValue && t.SubGrouping != null);

            RuleFor(t => t.Keywords).Length(0, 200).When(t => t.KeywordsHasValue && t.Keywords != null);

            RuleFor(t => t.StatusCode).Length(0, 100).When(t => t.StatusCodeHasValue && t.StatusCode != null);

            RuleFor(t => t.RequestedBy).Length(0, 30).When(t => t.RequestedByHasValue && t.RequestedBy != null);

            // Limits percent complete to 0 through 100 inclusive, so -1 and 101 fail while 0 and
            // 100 pass.
            RuleFor(t => t.PctComplete).GreaterThanOrEqualTo(0).LessThanOrEqualTo(100).When(t => t.PctCompleteHasValue);

            RuleFor(t => t.ActHrs).GreaterThanOrEqualTo(0).When(t => t.ActHrsHasValue);

            RuleFor(t => t.ActualHrs).GreaterThanOrEqualTo(0).When(t => t.ActualHrsHasValue);

            RuleFor(t => t.EstCost).GreaterThanOrEqualTo(0).When(t => t.EstCostHasValue);

            RuleFor(t => t.ActualCost).GreaterThanOrEqualTo(0).When(t => t.ActualCostHasValue);

            RuleFor(t => t.EstHrs).GreaterThanOrEqualTo(0).When(t => t.EstHrsHasValue);

            RuleFor(t => t.EstHrsRemaining).GreaterThanOrEqualTo(0).When(t => t.EstHrsRemainingHasValue);

            RuleFor(t => t.AssigneeUserId).GreaterThanOrEqualTo(0).When(t => t.AssigneeUserIdHasValue);

            RuleFor(t => t.OwnerUserId).GreaterThanOrEqualTo(0).When(t => t.OwnerUserIdHasValue);

            RuleFor(t => t.FolderId).GreaterThanOrEqualTo(0).When(t => t.FolderIdHasValue);

            RuleFor(t => t.SortOrder).GreaterThanOrEqualTo(0).When(t => t.SortOrderHasValue);

            RuleFor(t => t.OriginalId).GreaterThanOrEqualTo(0).When(t => t.OriginalIdHasValue);

            RuleFor(t => t.ImportId).GreaterThanOrEqualTo(0).When(t => t.ImportIdHasValue);

            // Checks each custom field entry with its own validator; unlike the other rules, this
            // one has no HasValue condition.
            RuleFor(t => t.CustomFields).SetCollectionValidator(new CustomFieldValidator());
        }
    }
}
