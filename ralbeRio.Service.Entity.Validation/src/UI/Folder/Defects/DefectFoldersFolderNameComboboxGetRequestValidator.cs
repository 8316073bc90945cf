/*
 * Validates DefectFoldersFolderNameComboboxGetRequest using only the rules inherited from
 * ProjectSpecificDtoRequestBaseValidator. The constructor adds none of its own.
 */
using ralbeRio.Service.Entity.UI.Folder.Defect;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.Folder.Defects
{
    public class DefectFoldersFolderNameComboboxGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<DefectFoldersFolderNameComboboxGetRequest>
    {
        public DefectFoldersFolderNameComboboxGetRequestValidator()
        {
        }
    }
}
