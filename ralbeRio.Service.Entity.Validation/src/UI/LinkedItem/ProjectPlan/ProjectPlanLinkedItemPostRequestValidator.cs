/*
 * Applies the same link-request checks to project plans: a positive LinkedEntityId and a present
 * LinkedEntityCode of at most 100 characters that the injected validator accepts.
 */
using ralbeRio.Service.Entity.UI.LinkedItem.ProjectPlan;
using ralbeRio.Service.Entity.Validation.Common;
using ralbeRio.Service.Entity.Validation.Common.Interfaces;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.LinkedItem.ProjectPlan
{
    /// <summary>
    /// Validators for Project Plan Linked Item Post Requests
    /// </summary>
    /// <seealso cref="EntityIdAndProjectSpecificDtoRequestBaseValidator{ProjectPlanLinkedItemPostRequest}" />
    internal class ProjectPlanLinkedItemPostRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ProjectPlanLinkedItemPostRequest>
    {
        /// <summary>
        /// The lambda below reads this property only during validation, so it must be set before
        /// Validate is called for any request with a non-blank code.
        /// </summary>
        public IEntityCodeValidator EntityCodeValidator { get; set; }
        public ProjectPlanLinkedItemPostRequestValidator()
        {
            RuleFor(x => x.LinkedEntityId).GreaterThan(0);
            // A missing code fails here alone, since the next two rules are guarded by the same
            // NotNullOrWhitespace check and do not run.
            RuleFor(t => t.LinkedEntityCode)
                .Must(NotNullOrWhitespace).WithMessage(MessagesForValidators.LinkedEntityCodeFieldMessage);
            // The rejected code is passed as a message argument, so the error names the value that
            // failed.
            RuleFor(t => t.LinkedEntityCode)
                .Must(x => EntityCodeValidator.ValidEntityCode(x)).When(t => NotNullOrWhitespace(t.LinkedEntityCode)).WithMessage(MessagesForValidators.EntityCodeMessage, x => x.LinkedEntityCode);
            // Guarded by the same check, this rule in effect fails only codes longer than 100
            // characters.
            RuleFor(x => x.LinkedEntityCode).Length(1, 100).When(x => NotNullOrWhitespace(x.LinkedEntityCode));
        }
    }
}
