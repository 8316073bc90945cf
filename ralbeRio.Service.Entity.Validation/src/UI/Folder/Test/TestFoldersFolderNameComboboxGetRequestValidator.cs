/*
 * Validates the test folder name combobox request. It adds no rules, so it relies entirely on the
 * base validator it derives from.
 */
using ralbeRio.Service.Entity.UI.Folder.Test;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.Folder.Test
{
    public class TestFoldersFolderNameComboboxGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestFoldersFolderNameComboboxGetRequest>
    {
        public TestFoldersFolderNameComboboxGetRequestValidator() : base()
        {
        }
    }
}
