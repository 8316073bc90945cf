/*
 * Validates the test set folder delete request. It adds no rules, so every check comes from the
 * generic base validator.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.Folder.TestSet;

namespace ralbeRio.Service.Entity.Validation.UI.Folder.TestSet
{
    public class TestSetFolderDeleteRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestSetFolderDeleteRequest>
    {
        public TestSetFolderDeleteRequestValidator() : base ()
        {
        }
    }
}
