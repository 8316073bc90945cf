/*
 * Validates a request to remove a requirement's linked item, adding a link id check to the entity
 * and project rules inherited from the base validator.
 */
using ralbeRio.Service.Entity.UI.LinkedItem.Requirement;
using ralbeRio.Service.Entity.Validation.Common;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.LinkedItem.Requirement
{
    /// <summary>
    /// Entity Requirement Linked Item Delete Request Validator.
    /// </summary>
    public class RequirementLinkedItemDeleteRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<RequirementLinkedItemDeleteRequest>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public RequirementLinkedItemDeleteRequestValidator()
        {
            // Zero or negative link ids fail.
            RuleFor(x => x.LinkId).GreaterThan(0);
        }
    }
}
