using ralbeRio.Service.Entity.UI.LinkedItem.Release;
using ralbeRio.Service.Entity.Validation.Common;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.LinkedItem.Release
{
    /// <summary>
    /// Entity Release Linked Item Delete Request Validator.
    /// </summary>
    public class ReleaseLinkedItemDeleteRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ReleaseLinkedItemDeleteRequest>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ReleaseLinkedItemDeleteRequestValidator()
        {
            // Link ids must be positive; zero or negative values fail this rule.
            RuleFor(x => x.LinkId).GreaterThan(0);
        }
    }
}
