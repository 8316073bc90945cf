/*
 * Applies the shared custom-field delete validation to release requests, adding no rules of its
 * own.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.CustomField.Release;
namespace ralbeRio.Service.Entity.Validation.UI.CustomField
{
    public class ReleaseCustomFieldDeleteRequestValidator : CustomFieldDeleteValidator<ReleaseCustomFieldDeleteRequest>
    {
    }
}
