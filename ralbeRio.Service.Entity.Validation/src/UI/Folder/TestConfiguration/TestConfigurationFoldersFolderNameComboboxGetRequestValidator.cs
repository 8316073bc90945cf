/*
 * Validates the test configuration folder name combobox request. It adds no rules of its own, so
 * it relies entirely on the base validator it derives from.
 */
using ralbeRio.Service.Entity.UI.Folder.TestConfiguration;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.Folder.TestConfiguration
{
    public class TestConfigurationFoldersFolderNameComboboxGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestConfigurationFoldersFolderNameComboboxGetRequest>
    {
        public TestConfigurationFoldersFolderNameComboboxGetRequestValidator() : base()
        {
        }
    }
}
