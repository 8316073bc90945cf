/*
 * Applies the shared custom-field delete validation to requirement requests, with no extra rules
 * of its own.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.CustomField.Requirement;
namespace ralbeRio.Service.Entity.Validation.UI.CustomField
{
    public class RequirementCustomFieldDeleteRequestValidator : CustomFieldDeleteValidator<RequirementCustomFieldDeleteRequest>
    {
    }
}
