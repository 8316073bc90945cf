/*
 * Validates the test set folder combobox request. It adds no rules, so it relies entirely on the
 * base validator it derives from.
 */
using ralbeRio.Service.Entity.UI.Folder.TestSet;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.Folder.TestSet
{
    public class TestSetFoldersComboboxGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestSetFoldersComboboxGetRequest>
    {
        public TestSetFoldersComboboxGetRequestValidator() : base()
        {
        }
    }
}
