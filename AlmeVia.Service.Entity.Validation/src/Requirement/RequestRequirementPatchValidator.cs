/*
 * Validates a partial update of a requirement. Nearly every field rule is guarded by that field's
 * HasValue flag, so fields the client left out are not checked. Text fields get length caps, and
 * ids, hours and folder must be zero or more. Each custom field is checked by its own validator.
 */
using AlmeVia.AutomationService.Validation.Common.Base;
using ServiceStack.FluentValidation;
using AlmeVia.Service.Entity.Requirements;

namespace AlmeVia.Service.Entity.Validation.Requirement
{
	class RequestRequirementPatchValidator : IdentifiableAndProjectSpecificDtoRequestBaseValidator<RequestRequirementPatch>
	{
		/// <summary>
		/// 1048576 is 1024 × 1024, a character cap for the long text fields.
		/// </summary>
		private const int VarcharmaxLength = 1048576;
		
		public RequestRequirementPatchValidator()
		{
			
			// A Title that was sent but is null or whitespace fails here with the title message.
			RuleFor(t => t.Title)
				.Must(NotNullOrWhitespace)
				.When(t => t.TitleHasValue)
				.WithMessage(MessagesForValidators.TitleFieldMessage);
				
			// The length check runs only for real text, so a blank title reports one error, not
			// two; a title of 256 characters fails.
			RuleFor(t => t.Title)
				.Length(1, 255)
				.When(t => NotNullOrWhitespace(t.Title));
			
			RuleFor(t => t.Status)
				.Must(NotNullOrWhitespace)
				.When(t => t.StatusHasValue)
				.WithMessage(MessagesForValidators.StatusFieldMessage);
				
			RuleFor(t => t.Status)
				.Length(1, 100)
				.When(t => NotNullOrWhitespace(t.Status));
			
			RuleFor(t => t.ActHrs)
				.GreaterThanOrEqualTo(0)
				.When(t => t.ActHrsHasValue);
			
			RuleFor(t => t.EstHrs)
				.GreaterThanOrEqualTo(0)
				.When(t => t.EstHrsHasValue);
			
			RuleFor(t => t.EstHrsRemaining)
				.GreaterThanOrEqualTo(0)
				.When(t => t.EstHrsRemainingHasValue);
			
			// Length 0 is allowed, so an empty BusinessRule or Comments passes.
			RuleFor(t => t.BusinessRule)
				.Length(0, VarcharmaxLength)
				.When(t => t.BusinessRuleHasValue);
			
			RuleFor(t => t.Comments)
				.Length(0, VarcharmaxLength)
				.When(t => t.CommentsHasValue);
			
			RuleFor(t => t.FolderId)
				.GreaterThanOrEqualTo(0)
				.When(t => t.FolderIdHasValue);
			
			RuleFor(t => t.Grouping)
				.Length(0, 50)
				.When(t => t.GroupingHasValue);
			
			RuleFor(t => t.SubGrouping)
				.Length(0, 50)
				.When(t => t.SubGroupingHasValue);
			
			RuleFor(t => t.Keywords)
				.Length(0, 200)
				.When(t => t.KeywordsHasValue);
			
			RuleFor(t => t.OriginalId)
				.GreaterThanOrEqualTo(0)
				.When(t => t.OriginalIdHasValue);
			
			RuleFor(t => t.OwnerUserId)
				.GreaterThanOrEqualTo(0)
				.When(t => t.OwnerUserIdHasValue);
			
			RuleFor(t => t.AssigneeUserId)
				.GreaterThanOrEqualTo(0)
				.When(t => t.AssigneeUserIdHasValue);
			
			// Both bounds are inclusive: 0 and 100 pass, and 101 or -1 fails.
			RuleFor(t => t.PctComplete)
				.GreaterThanOrEqualTo(0)
				.LessThanOrEqualTo(100)
				.When(t => t.PctCompleteHasValue);
			
			// This rule has no HasValue guard, and each element of CustomFields is validated on
			// its own.
			RuleFor(t => t.CustomFields).SetCollectionValidator(new Common.CustomFieldValidator());
		}
	}
}
