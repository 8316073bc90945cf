/*
 * Checks a release creation request on top of the inherited project-specific rules. It requires
 * the text fields and limits their lengths, keeps ids and hours non-negative, and bounds the
 * percentage. An injected validator decides whether the release type is known.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.Validation.Common;
using ralbeRio.Service.Entity.Validation.Common.Interfaces;
using ralbeRio.Service.Entity.UI.Release;

namespace ralbeRio.Service.Entity.Validation.UI.Release
{
    /// <summary>
    /// Validator for <see cref="ReleasePostRequest"/>
    /// </summary>
    public class ReleasePostRequestValidator : ProjectSpecificDtoRequestBaseValidator<ReleasePostRequest>
    {
        /// <summary>
        /// Consulted by the release type rule each time a request is validated, not when the rules
        /// are built.
        /// </summary>
        private readonly IReleaseTypeValidator _releaseTypeValidator;

        /// <summary>
        /// Constructor
        /// </summary>
        public ReleasePostRequestValidator(IReleaseTypeValidator releaseTypeValidator)
        {
            // Must be assigned before the rules are declared, because the lambda below reads this
            // field.
            _releaseTypeValidator = releaseTypeValidator;

            // Fails with the release-type field message when the NotNullOrWhitespace helper
            // rejects the value.
            RuleFor(x => x.ReleaseType).Must(NotNullOrWhitespace).WithMessage(MessagesForValidators
                .ReleaseTypeFieldMessage);

            // Runs only when the presence check above passes, so a blank type gives one error, not
            // two. The message becomes the invalid-type text plus the quoted value, so a type of
            // Sprint ends in 'Sprint'.
            RuleFor(t => t.ReleaseType)
                .Must(x => _releaseTypeValidator.ValidReleaseType(x))
                .When(t => NotNullOrWhitespace(t.ReleaseType))
                .WithMessage(string.Format("{0} '{{0}}'", MessagesForValidators.InvalidReleaseTypeFieldMessage), x => x.ReleaseType);

            RuleFor(x => x.Title).Must(NotNullOrWhitespace).WithMessage(MessagesForValidators
                .TitleFieldMessage);
            // The length check is guarded the same way, so a blank title reports only the
            // missing-title message.
            RuleFor(x => x.Title).Length(1, 255)
                .When(t => NotNullOrWhitespace(t.Title));

            RuleFor(x => x.StatusCode).Must(NotNullOrWhitespace).WithMessage(MessagesForValidators
                .StatusCodeFieldMessage);

            // Same guard as the title, with a limit of 100 characters.
            RuleFor(x => x.StatusCode)
                .Length(1, 100)
                .When(t => NotNullOrWhitespace(t.StatusCode));

            // Zero is accepted here, unlike the security group id in the person patch rule.
            RuleFor(x => x.SeqNum).GreaterThanOrEqualTo(0);

            RuleFor(x => x.FolderId).GreaterThanOrEqualTo(0);

            // Nullable fields are optional, and the bound applies only when a value is present.
            RuleFor(x => x.ActHrs).GreaterThanOrEqualTo(0)
                .When(x => x.ActHrs.HasValue);

            RuleFor(x => x.EstHrs).GreaterThanOrEqualTo(0)
                .When(x => x.EstHrs.HasValue);

            RuleFor(x => x.EstHrsRemaining).GreaterThanOrEqualTo(0)
                .When(x => x.EstHrsRemaining.HasValue);

            RuleFor(x => x.ParentId).GreaterThanOrEqualTo(0)
                .When(x => x.ParentId.HasValue);

            // Zero is accepted for owner, assignee and import ids.
            RuleFor(x => x.OwnerUserId).GreaterThanOrEqualTo(0);

            RuleFor(x => x.AssigneeUserId).GreaterThanOrEqualTo(0);

            RuleFor(x => x.ImportId).GreaterThanOrEqualTo(0);

            // Only checked when set. The range is inclusive, so 0 and 100 pass and 101 fails with
            // the percentage message.
            RuleFor(x => x.PctComplete)
                .InclusiveBetween(0, 100)
                .When(x => x.PctComplete.HasValue)
                .WithMessage(MessagesForValidators.PctCompleteFieldMessage);
        }
    }
}
