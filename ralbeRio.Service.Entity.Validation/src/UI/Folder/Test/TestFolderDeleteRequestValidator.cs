/*
 * Validates the test folder delete request. It adds no rules, so every check comes from the
 * generic base validator.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.Folder.Test;

namespace ralbeRio.Service.Entity.Validation.UI.Folder.Test
{
    public class TestFolderDeleteRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestFolderDeleteRequest>
    {
        public TestFolderDeleteRequestValidator() : base ()
        {
        }
    }
}
