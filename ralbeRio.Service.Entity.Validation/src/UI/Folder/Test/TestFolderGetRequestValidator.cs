/*
 * Validates the test folder get request. All checks are inherited from the base validator.
 */
using ralbeRio.Service.Entity.UI.Folder.Test;

namespace ralbeRio.Service.Entity.Validation.UI.Folder.Test
{
    public class TestFolderGetRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestFolderGetRequest>
    {
        public TestFolderGetRequestValidator() : base()
        {
        }
    }
}
