/*
 * Validates a request for a requirement's linked items, combining the inherited entity and project
 * checks with bounds on the optional paging values.
 */
using ralbeRio.Service.Entity.UI.LinkedItem.Requirement;
using ralbeRio.Service.Entity.Validation.Common;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.LinkedItem.Requirement
{
    /// <summary>
    /// Entity Requirement Linked Item Get Request Validator.
    /// </summary>
    public class RequirementLinkedItemGetRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<RequirementLinkedItemGetRequest>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public RequirementLinkedItemGetRequestValidator()
        {
            // The rule runs only when Limit is supplied, so null passes; 0 passes and -1 fails.
            RuleFor(t => t.Limit)
                .GreaterThanOrEqualTo(0)
                .When(t => t.Limit.HasValue);

            // Offset is checked the same way as Limit, so a missing Offset passes.
            RuleFor(t => t.Offset)
                .GreaterThanOrEqualTo(0)
                .When(t => t.Offset.HasValue);
        }
    }
}
