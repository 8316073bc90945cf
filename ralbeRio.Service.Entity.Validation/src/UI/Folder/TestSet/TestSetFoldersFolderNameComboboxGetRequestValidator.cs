/*
 * Validates the test set folder name combobox request. It adds no rules of its own, so it relies
 * entirely on the base validator it derives from.
 */
using ralbeRio.Service.Entity.UI.Folder.TestSet;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.Folder.TestSet
{
    public class TestSetFoldersFolderNameComboboxGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestSetFoldersFolderNameComboboxGetRequest>
    {
        public TestSetFoldersFolderNameComboboxGetRequestValidator() : base()
        {
        }
    }
}
