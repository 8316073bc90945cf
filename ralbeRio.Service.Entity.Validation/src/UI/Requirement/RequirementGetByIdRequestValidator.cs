/*
 * Declares a get-by-id validator with no rules of its own, so its checks come only from its
 * entity-id and project base validator.
 */
using ralbeRio.Service.Entity.UI.Requirement;

using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.Requirement
{
    public class RequirementGetByIdRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<RequirementGetByIdRequest>
    {
        public RequirementGetByIdRequestValidator()
        {
        }
    }
}
