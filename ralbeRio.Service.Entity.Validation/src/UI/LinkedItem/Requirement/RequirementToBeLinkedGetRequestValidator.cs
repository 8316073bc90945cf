using ralbeRio.Service.Entity.UI.LinkedItem.Requirement;
using ralbeRio.Service.Entity.Validation.Common;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.LinkedItem.Requirement
{
    /// <summary>
    /// Entity Requirement To Be Linked Get Request Validator.
    /// </summary>
    public class RequirementToBeLinkedGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<RequirementToBeLinkedGetRequest>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public RequirementToBeLinkedGetRequestValidator()
        {
        }
    }
}
