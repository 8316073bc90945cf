/*
 * Validates the test configuration folder get-all request. It adds no rules of its own, so it
 * relies entirely on its base validator.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.Folder.TestConfiguration;

namespace ralbeRio.Service.Entity.Validation.UI.Folder.TestConfiguration
{
    public class TestConfigurationFolderGetAllRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestConfigurationFolderGetAllRequest>
    {
        public TestConfigurationFolderGetAllRequestValidator() : base()
        {
        }
    }
}
