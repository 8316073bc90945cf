/*
 * Checks a request to create a child release using FluentValidation rules registered in the
 * constructor. Text fields must pass NotNullOrWhitespace, and their length or type is checked only
 * once that holds. Ids, the sequence number and hours must not be negative, and percent complete
 * must be within 0–100. The injected release-type validator decides which types are accepted.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.Release;
using ralbeRio.Service.Entity.Validation.Common;
using ralbeRio.Service.Entity.Validation.Common.Interfaces;

namespace ralbeRio.Service.Entity.Validation.UI.Release
{
	public class ReleasePostChildRequestValidator : ProjectSpecificDtoRequestBaseValidator<ReleasePostChildRequest>
	{
		private readonly IReleaseTypeValidator _releaseTypeValidator;

		public ReleasePostChildRequestValidator(IReleaseTypeValidator releaseTypeValidator)
		{
			_releaseTypeValidator = releaseTypeValidator;

			RuleFor(x => x.ReleaseType)
				.Must(NotNullOrWhitespace)
				.WithMessage(MessagesForValidators.ReleaseTypeFieldMessage);

			// The type lookup runs only when a value is present, so a missing type reports only
			// the required message; the rejected value fills the {0} placeholder.
			RuleFor(t => t.ReleaseType)
				.Must(x => _releaseTypeValidator.ValidReleaseType(x))
				.When(t => NotNullOrWhitespace(t.ReleaseType))
				.WithMessage($"{ MessagesForValidators.InvalidReleaseTypeFieldMessage} '{{0}}'", x => x.ReleaseType);

			RuleFor(x => x.Title)
				.Must(NotNullOrWhitespace)
				.WithMessage(MessagesForValidators.TitleFieldMessage);

			RuleFor(x => x.Title)
				.Length(1, 255)
				.When(t => NotNullOrWhitespace(t.Title));

			RuleFor(x => x.StatusCode)
				.Must(NotNullOrWhitespace)
				.WithMessage(MessagesForValidators.StatusCodeFieldMessage);

			RuleFor(x => x.StatusCode)
				.Length(1, 100)
				.When(t => NotNullOrWhitespace(t.StatusCode));

			RuleFor(x => x.SeqNum)
				.GreaterThanOrEqualTo(0);

			RuleFor(x => x.FolderId)
				.GreaterThanOrEqualTo(0);

			// With ApplyConditionTo.AllValidators the HasValue condition covers the whole chain,
			// so a null value passes.
			RuleFor(x => x.ActHrs)
				.GreaterThanOrEqualTo(0)
				.When(x => x.ActHrs.HasValue, ApplyConditionTo.AllValidators);

			RuleFor(x => x.EstHrs)
				.GreaterThanOrEqualTo(0)
				.When(x => x.EstHrs.HasValue, ApplyConditionTo.AllValidators);

			RuleFor(x => x.EstHrsRemaining)
				.GreaterThanOrEqualTo(0)
				.When(x => x.EstHrsRemaining.HasValue, ApplyConditionTo.AllValidators);

			// Unlike the other ids, zero fails here, so a child must name a positive parent id.
			RuleFor(x => x.ParentReleaseId)
				.GreaterThan(0);

			RuleFor(x => x.OwnerUserId)
				.GreaterThanOrEqualTo(0);

			RuleFor(x => x.AssigneeUserId)
				.GreaterThanOrEqualTo(0);

			RuleFor(x => x.ImportId)
				.GreaterThanOrEqualTo(0);

			RuleFor(x => x.PctComplete)
				.InclusiveBetween(0, 100)
				.When(x => x.PctComplete.HasValue, ApplyConditionTo.AllValidators)
				.WithMessage(MessagesForValidators.PctCompleteFieldMessage);
		}
	}
}
