/*
 * Validates the test configuration folder delete request. It adds no rules of its own, so every
 * check comes from the generic base validator.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.Folder.TestConfiguration;

namespace ralbeRio.Service.Entity.Validation.UI.Folder.TestConfiguration
{
    public class TestConfigurationFolderDeleteRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestConfigurationFolderDeleteRequest>
    {
        public TestConfigurationFolderDeleteRequestValidator() : base ()
        {
        }
    }
}
