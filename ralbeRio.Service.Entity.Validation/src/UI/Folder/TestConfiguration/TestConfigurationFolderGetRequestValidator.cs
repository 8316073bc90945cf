/*
 * Validates the test configuration folder get request. It adds no rules of its own, so every check
 * is inherited from the base validator.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.Folder.TestConfiguration;

namespace ralbeRio.Service.Entity.Validation.UI.Folder.TestConfiguration
{
    public class TestConfigurationFolderGetRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestConfigurationFolderGetRequest>
    {
        public TestConfigurationFolderGetRequestValidator() : base()
        {
        }
    }
}
