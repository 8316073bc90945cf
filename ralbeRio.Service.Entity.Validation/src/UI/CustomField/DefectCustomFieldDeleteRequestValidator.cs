/*
 * Applies the shared custom-field delete validation to defect requests, adding no rules of its
 * own.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.CustomField.Defect;
namespace ralbeRio.Service.Entity.Validation.UI.CustomField
{
    public class DefectCustomFieldDeleteRequestValidator : CustomFieldDeleteValidator<DefectCustomFieldDeleteRequest>
    {
    }
}
