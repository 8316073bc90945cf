/*
 * Validates a partial-update request for a release: each field is checked only when the caller
 * supplied it, so omitted fields pass. Text fields must fit length limits, ids and hour counts
 * must be non-negative, and percent complete must lie in 0–100. The release type is checked
 * through an injected validator.
 */
using ralbeRio.Service.Entity.UI;
using ralbeRio.Service.Entity.UI.Release;
using ralbeRio.Service.Entity.Validation.Common;
using ralbeRio.Service.Entity.Validation.Common.Interfaces;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.Release
{
    public class ReleasePatchRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ReleasePatchRequest>
    {
        /// <summary>
        /// Set by property injection, not the constructor. The ReleaseType rule reads it only when
        /// validation runs, so it must be assigned before validating a request with a non-blank
        /// ReleaseType.
        /// </summary>
        public IReleaseTypeValidator releaseTypeValidator { get; set; }

        public ReleasePatchRequestValidator()
        {
            // A whitespace-only title skips the rule, so "  " passes instead of failing the 1–255
            // length check.
            RuleFor(x => x.Title).Length(1, Constants.FieldLengths.Max255).When(t => NotNullOrWhitespace(t.Title));

            RuleFor(x => x.StatusCode).Length(1, Constants.FieldLengths.Max100).When(t => NotNullOrWhitespace(t.StatusCode));

            RuleFor(x => x.FolderId).GreaterThanOrEqualTo(0).When(x => x.FolderId.HasValue);

            RuleFor(x => x.ActHrs).GreaterThanOrEqualTo(0).When(x => x.ActHrs.HasValue);

            RuleFor(x => x.EstHrs).GreaterThanOrEqualTo(0).When(x => x.EstHrs.HasValue);

            RuleFor(x => x.EstHrsRemaining).GreaterThanOrEqualTo(0).When(x => x.EstHrsRemaining.HasValue);

            RuleFor(x => x.ParentId).GreaterThanOrEqualTo(0).When(x => x.ParentId.HasValue);

            RuleFor(x => x.OwnerUserId).GreaterThanOrEqualTo(0).When(x => x.OwnerUserId.HasValue);

            RuleFor(x => x.AssigneeUserId).GreaterThanOrEqualTo(0).When(x => x.AssigneeUserId.HasValue);

            RuleFor(x => x.ImportId).GreaterThanOrEqualTo(0).When(x => x.ImportId.HasValue);

            // Both ends are inclusive, so 0 and 100 are accepted.
            RuleFor(x => x.PctComplete).InclusiveBetween(0, 100).When(x => x.PctComplete.HasValue)
                .WithMessage(MessagesForValidators.PctCompleteFieldMessage);


            // The '{0}' in the message is filled with the submitted ReleaseType.
            RuleFor(x => x.ReleaseType).Must((x) => releaseTypeValidator.ValidReleaseType(x)).When(t => NotNullOrWhitespace(t.ReleaseType)).WithMessage(MessagesForValidators.InvalidReleaseTypeFieldMessage + " '{0}'", x => x.ReleaseType);
        }
    }
}
