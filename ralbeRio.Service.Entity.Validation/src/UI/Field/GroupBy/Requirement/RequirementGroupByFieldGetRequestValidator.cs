/*
 * Validates a requirement group-by field request using only the project-specific base validator's
 * rules, since its empty constructor registers no extra rule.
 */
using ralbeRio.Service.Entity.UI.Field.GroupBy.Requirement;
using ralbeRio.Service.Entity.Validation.Common.Interfaces;

namespace ralbeRio.Service.Entity.Validation.UI.Field.GroupBy.Requirement
{
    public class RequirementGroupByFieldGetRequestValidator
        : ProjectSpecificDtoRequestBaseValidator<RequirementGroupByFieldGetRequest>
    {
        public RequirementGroupByFieldGetRequestValidator()
        {

        }
    }
}
