/*
 * Validates the test set folder get request. It adds no rules of its own, so every check is
 * inherited from the base validator.
 */
using ralbeRio.Service.Entity.UI.Folder.TestSet;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.Folder.TestSet
{
    public class TestSetFolderGetRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestSetFolderGetRequest>
    {
        public TestSetFolderGetRequestValidator() : base()
        {
        }
    }
}
