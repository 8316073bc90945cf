/*
 * Validates filter post requests beyond the inherited base checks: Title is always length-checked,
 * and Conditions must be a non-empty list whose items each pass FilterConditionItemValidator.
 */
using ralbeRio.Service.Entity.UI.Filter;
using ralbeRio.Service.Entity.Validation.Common;
using ServiceStack.FluentValidation;
using System.Linq;

namespace ralbeRio.Service.Entity.Validation.UI.Filter
{
	public class BaseFilterPostRequestValidator<T> : ProjectSpecificDtoRequestBaseValidator<T>
		where T : BaseFilterPostRequest, ralbeRio.Service.Entity.Common.Interfaces.IProjectSpecificDto
	{
		private const int title_min_characters = 1;
		private const int title_max_characters = 255;

		public BaseFilterPostRequestValidator()
		{
			// Unlike the patch rules there is no blank guard: an empty title fails the 1-character
			// minimum, and a 256-character one fails the maximum.
			RuleFor(x => x.Title)
				.Length(title_min_characters, title_max_characters)
				.WithMessage(MessagesForValidators.MaxLengthMessage)
				.WithName("Filter Name");

			RuleFor(x => x.Conditions)
				.Must(collection => collection != null && collection.Any())
				.WithMessage(MessagesForValidators.FilterConditionsMessage);

			// Prevents the collection validator from running on a null or empty list.
			When(request => request.Conditions != null && request.Conditions.Any(), () =>
			{
				RuleFor(request => request.Conditions)
				.SetCollectionValidator(new FilterConditionItemValidator());
			});
		}
	}
}
