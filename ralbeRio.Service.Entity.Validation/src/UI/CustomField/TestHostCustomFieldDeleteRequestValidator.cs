/*
 * Applies the shared custom-field delete validation to test host requests, with no rules of its
 * own.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.CustomField.TestHost;
namespace ralbeRio.Service.Entity.Validation.UI.CustomField
{
    public class TestHostCustomFieldDeleteRequestValidator : CustomFieldDeleteValidator<TestHostCustomFieldDeleteRequest>
    {
    }
}
