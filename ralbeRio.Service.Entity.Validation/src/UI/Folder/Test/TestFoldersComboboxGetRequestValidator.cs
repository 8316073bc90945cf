/*
 * Validates the test folder combobox request. It adds no rules, so it relies entirely on its base
 * validator.
 */
using ralbeRio.Service.Entity.UI.Folder.Test;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.Folder.Test
{
    public class TestFoldersComboboxGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestFoldersComboboxGetRequest>
    {
        public TestFoldersComboboxGetRequestValidator() : base()
        {
        }
    }
}
