/*
 * Validates a request for a release's linked items: the base validator's entity and project rules
 * apply, and this adds checks on the optional paging values.
 */
using ralbeRio.Service.Entity.UI.LinkedItem.Release;
using ralbeRio.Service.Entity.Validation.Common;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.LinkedItem.Release
{
    /// <summary>
    /// Entity Release Linked Item Get Request Validator.
    /// </summary>
    public class ReleaseLinkedItemGetRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ReleaseLinkedItemGetRequest>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public ReleaseLinkedItemGetRequestValidator()
        {
            // A null Limit skips the rule; a supplied value must be 0 or more, so -1 fails.
            RuleFor(t => t.Limit)
                .GreaterThanOrEqualTo(0)
                .When(t => t.Limit.HasValue);

            // Offset follows the same rule as Limit.
            RuleFor(t => t.Offset)
                .GreaterThanOrEqualTo(0)
                .When(t => t.Offset.HasValue);
        }
    }
}
