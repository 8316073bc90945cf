/*
 * Declares a delete-request validator with no rules of its own, so its checks come only from its
 * entity-id and project base validator.
 */
using ralbeRio.Service.Entity.UI.Requirement;

namespace ralbeRio.Service.Entity.Validation.UI.Requirement
{
    public class RequirementDeleteRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<RequirementDeleteRequest>
    {
        public RequirementDeleteRequestValidator()
        {
        }
    }
}
