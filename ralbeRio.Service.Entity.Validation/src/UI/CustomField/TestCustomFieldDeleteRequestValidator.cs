/*
 * Applies the shared custom-field delete validation to test requests, adding no rules of its own.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.CustomField.Test;
namespace ralbeRio.Service.Entity.Validation.UI.CustomField
{
    public class TestCustomFieldDeleteRequestValidator : CustomFieldDeleteValidator<TestCustomFieldDeleteRequest>
    {
    }
}
