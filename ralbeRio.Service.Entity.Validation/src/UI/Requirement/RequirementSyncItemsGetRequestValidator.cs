/*
 * Validates a requirement sync-items request solely with the entity-id and project rules from the
 * base validator.
 */
using ralbeRio.Service.Entity.UI.Requirement;

namespace ralbeRio.Service.Entity.Validation.UI.Requirement
{
    /// <summary>
    /// Validation of <see cref="RequirementSyncItemsGetRequest"/>
    /// </summary>
    public class RequirementSyncItemsGetRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<RequirementSyncItemsGetRequest>
    {
        /// <summary>
        /// Registers no extra rules.
        /// </summary>
        public RequirementSyncItemsGetRequestValidator() : base()
        {
           
        }
    }
}
