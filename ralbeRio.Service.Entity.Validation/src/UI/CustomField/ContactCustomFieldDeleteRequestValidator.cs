/*
 * Applies the shared custom-field delete validation to contact requests, adding no rules of its
 * own.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.CustomField.Contact;
namespace ralbeRio.Service.Entity.Validation.UI.CustomField
{
    public class ContactCustomFieldDeleteRequestValidator : CustomFieldDeleteValidator<ContactCustomFieldDeleteRequest>
    {
    }
}
