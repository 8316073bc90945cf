using ralbeRio.Service.Entity.UI.Folder.Requirement;

namespace ralbeRio.Service.Entity.Validation.UI.Folder.Requirement
{
    /// <summary>
    /// Lists requirement folder names for a combobox; nothing beyond the project checks applies.
    /// </summary>
    public class RequirementFoldersFolderNameComboboxGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<RequirementFoldersFolderNameComboboxGetRequest>
    {
        public RequirementFoldersFolderNameComboboxGetRequestValidator()
            // Nothing to do, no additional "order of magnitude" validation along the already FK related validations in this case
        {

        }
    }
}
