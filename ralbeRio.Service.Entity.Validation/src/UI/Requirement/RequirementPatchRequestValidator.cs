/*
 * Validates a requirement patch request on top of the base entity-id and project rules. Each field
 * rule is gated by a When condition, so a field left null or empty is skipped and only supplied
 * values are checked. Hour fields arrive as text and are checked against a pattern, unlike the
 * numeric hour checks in the post validator.
 */
using ServiceStack.FluentValidation;

using ralbeRio.Service.Entity.UI.Requirement;
using ralbeRio.Service.Entity.Validation.Common;
using ralbeRio.Service.Entity.Validation.Common.Interfaces;

namespace ralbeRio.Service.Entity.Validation.UI.Requirement
{
    /// <summary>
    /// Validation of <see cref="RequirementPatchRequest"/>
    /// </summary>
    public class RequirementPatchRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<RequirementPatchRequest>
    {
        /// <summary>
        /// Accepts digits with at most one dot, e.g. "3", "3.", ".5" and "2.25"; rejects "-1",
        /// "1,5" and "1e3".
        /// </summary>
        private const string HrsRegExp = "^([0-9]+[.]?[0-9]*|[0-9]*[.]?[0-9]+)$"; //hours field must be a non-negative number

        /// <summary>
        /// ReleaseType Validator
        /// </summary>
        public IReleaseTypeValidator releaseTypeValidator { get; set; }


        /// <summary>
        /// Setup validation rules
        /// </summary>
        public RequirementPatchRequestValidator() : base()
        {
            // Length is checked only for a non-blank Title, so null or whitespace passes; the
            // upper limit is 1000 characters.
            RuleFor(x => x.Title)
                .Length(1, 1000)
                .When(t => NotNullOrWhitespace(t.Title));
            RuleFor(x => x.StatusCode)
                .Length(1, 100)
                .When(t => NotNullOrWhitespace(t.StatusCode));

            // A null FolderId skips the check; 0 passes.
            RuleFor(x => x.FolderId)
                .GreaterThanOrEqualTo(0)
                .When(x => x.FolderId.HasValue);

            // The field name is passed as a format argument into the shared hours message.
            RuleFor(x => x.ActHrs)
                .Matches(HrsRegExp)
                .When(x => !string.IsNullOrEmpty(x.ActHrs))
                .WithMessage(MessagesForValidators.HrsFieldMessage, x => "ActHrs");
            RuleFor(x => x.EstHrs)
                .Matches(HrsRegExp)
                .When(x => !string.IsNullOrEmpty(x.EstHrs))
                .WithMessage(MessagesForValidators.HrsFieldMessage, x => "EstHrs");
            RuleFor(x => x.EstHrsRemaining)
                .Matches(HrsRegExp)
                .When(x => !string.IsNullOrEmpty(x.EstHrsRemaining))
                .WithMessage(MessagesForValidators.HrsFieldMessage, x => "EstHrsRemaining");

            RuleFor(x => x.OwnerUserId)
                .GreaterThanOrEqualTo(0)
                .When(x => x.OwnerUserId.HasValue);

            RuleFor(x => x.AssigneeUserId)
                .GreaterThanOrEqualTo(0)
                .When(x => x.AssigneeUserId.HasValue);

            RuleFor(x => x.ImportId)
                .GreaterThanOrEqualTo(0)
                .When(x => x.ImportId.HasValue);

            //PctComplete field must be a number from 0 to 100
            RuleFor(x => x.PctComplete)
                .Matches("^([0]*[0-9]|[0]*[1-9][0-9]|[0]*100)$")
                .When(x => !string.IsNullOrEmpty(x.PctComplete))
                .WithMessage(MessagesForValidators.PctCompleteFieldMessage);
        }
    }
}
