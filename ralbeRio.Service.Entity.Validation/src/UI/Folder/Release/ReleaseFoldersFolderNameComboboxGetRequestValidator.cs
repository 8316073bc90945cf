using ralbeRio.Service.Entity.UI.Folder.Release;

namespace ralbeRio.Service.Entity.Validation.UI.Folder.Release
{
    /// <summary>
    /// The release folder name combobox adds no rules to the project check.
    /// </summary>
    public class ReleaseFoldersFolderNameComboboxGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<ReleaseFoldersFolderNameComboboxGetRequest>
    {
        public ReleaseFoldersFolderNameComboboxGetRequestValidator()
            // Nothing to do, no additional "order of magnitude" validation along the already FK related validations in this case
        {

        }
    }
}
