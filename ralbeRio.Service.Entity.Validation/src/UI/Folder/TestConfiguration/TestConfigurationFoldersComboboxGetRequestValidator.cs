/*
 * Validates the test configuration folder combobox request. It adds no rules, so it relies
 * entirely on the base validator it derives from.
 */
using ralbeRio.Service.Entity.UI.Folder.TestConfiguration;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.Folder.TestConfiguration
{
    public class TestConfigurationFoldersComboboxGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestConfigurationFoldersComboboxGetRequest>
    {
        public TestConfigurationFoldersComboboxGetRequestValidator() : base()
        {
        }
    }
}
