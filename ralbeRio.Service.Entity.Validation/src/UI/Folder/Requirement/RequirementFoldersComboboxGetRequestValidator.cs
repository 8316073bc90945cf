using ralbeRio.Service.Entity.UI.Folder.Requirement;

namespace ralbeRio.Service.Entity.Validation.UI.Folder.Requirement
{
    /// <summary>
    /// The requirement folder combobox list only needs the project base checks.
    /// </summary>
    public class RequirementFoldersComboboxGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<RequirementFoldersComboboxGetRequest>
    {
        public RequirementFoldersComboboxGetRequestValidator()
            // Nothing to do, no additional "order of magnitude" validation along the already FK related validations in this case
        {

        }
    }
}
