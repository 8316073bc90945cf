/*
 * Validates a requirement post request on top of the base project rules. Unlike the patch
 * validator, ids, hours and percent are compared as numbers with no When gate; only Title and
 * StatusCode are conditional.
 */
using ServiceStack.FluentValidation;

using ralbeRio.Service.Entity.UI.Requirement;
using ralbeRio.Service.Entity.Validation.Common;
using ralbeRio.Service.Entity.Validation.Common.Interfaces;


namespace ralbeRio.Service.Entity.Validation.UI.Requirement
{
    /// <summary>
    /// Validation of <see cref="RequirementPostRequest"/>
    /// </summary>
    public class RequirementPostRequestValidator : ProjectSpecificDtoRequestBaseValidator<RequirementPostRequest>
    {
        /// <summary>
        /// ReleaseType Validator
        /// </summary>
        public IReleaseTypeValidator releaseTypeValidator { get; set; }


        /// <summary>
        /// Setup validation rules
        /// </summary>
        public RequirementPostRequestValidator() : base() 
        {
            // A blank or null Title skips the length check; otherwise it may have at most 1000
            // characters.
            RuleFor(x => x.Title)
                .Length(1, 1000)
                .When(t => NotNullOrWhitespace(t.Title));
            RuleFor(x => x.StatusCode)
                .Length(1, 100)
                .When(t => NotNullOrWhitespace(t.StatusCode));

            // Zero passes each of these non-negative checks; -1 fails.
            RuleFor(x => x.FolderId).GreaterThanOrEqualTo(0);
            RuleFor(x => x.ActHrs).GreaterThanOrEqualTo(0);
            RuleFor(x => x.EstHrs).GreaterThanOrEqualTo(0);
            RuleFor(x => x.EstHrsRemaining).GreaterThanOrEqualTo(0);
            RuleFor(x => x.OwnerUserId).GreaterThanOrEqualTo(0);
            RuleFor(x => x.AssigneeUserId).GreaterThanOrEqualTo(0);
            RuleFor(x => x.ImportId).GreaterThanOrEqualTo(0);
            // Both bounds are inclusive: 0 and 100 pass, 101 fails.
            RuleFor(x => x.PctComplete).InclusiveBetween(0, 100)
                .WithMessage(MessagesForValidators.PctCompleteFieldMessage);
        }
    }
}
