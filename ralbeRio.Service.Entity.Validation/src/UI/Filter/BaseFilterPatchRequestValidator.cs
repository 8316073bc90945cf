/*
 * Validates filter patch requests beyond the inherited base checks: Title is length-checked only
 * when non-blank, and Conditions must be a non-empty list whose items each pass
 * FilterConditionItemValidator.
 */
using ralbeRio.Service.Entity.UI.Filter;
using ralbeRio.Service.Entity.Validation.Common;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.Filter
{
	public class BaseFilterPatchRequestValidator<T> : EntityIdAndProjectSpecificDtoRequestBaseValidator<T>
		where T : BaseFilterPatchRequest, ralbeRio.Service.Entity.Common.Interfaces.IProjectSpecificDto
	{
		private const int title_min_characters = 1;
		private const int title_max_characters = 255;

		public BaseFilterPatchRequestValidator()
		{
			// Guarded by NotNullOrWhitespace, so the 1 to 255 limit applies only to titles it
			// accepts.
			RuleFor(x => x.Title)
				.Length(title_min_characters, title_max_characters)
				.WithMessage(MessagesForValidators.MaxLengthMessage)
				.WithName("Filter Name")
				.When(x => NotNullOrWhitespace(x.Title));

			RuleFor(x => x.Conditions)
				.Must(collection => collection != null && collection.Count > 0)
				.WithMessage(MessagesForValidators.FilterConditionsMessage);

			// The guard keeps item validation off a null or empty list, which the rule above
			// already reports.
			When(request => ((BaseFilterPatchRequest)request).Conditions != null && ((BaseFilterPatchRequest)request).Conditions.Count > 0, () =>
			{
				RuleFor(request => ((BaseFilterPatchRequest)request).Conditions)
				.SetCollectionValidator(new FilterConditionItemValidator());
			});
		}
	}
}
