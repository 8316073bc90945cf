/*
 * Applies the shared custom-field delete validation to test configuration requests, with no rules
 * of its own.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.CustomField.TestConfiguration;
namespace ralbeRio.Service.Entity.Validation.UI.CustomField
{
    public class TestConfigurationCustomFieldDeleteRequestValidator : CustomFieldDeleteValidator<TestConfigurationCustomFieldDeleteRequest>
    {
    }
}
