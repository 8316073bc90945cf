/*
 * Applies the shared custom-field delete validation to test set requests, with no rules of its
 * own.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.CustomField.TestSet;
namespace ralbeRio.Service.Entity.Validation.UI.CustomField
{
    public class TestSetCustomFieldDeleteRequestValidator : CustomFieldDeleteValidator<TestSetCustomFieldDeleteRequest>
    {
    }
}
