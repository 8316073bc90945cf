using ralbeRio.Service.Entity.UI.Folder.ProjectTask;

namespace ralbeRio.Service.Entity.Validation.UI.Folder.ProjectTask
{
    /// <summary>
    /// The project task folder name combobox adds nothing to the project base checks.
    /// </summary>
    public class ProjectTaskFoldersFolderNameComboboxGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<ProjectTaskFoldersFolderNameComboboxGetRequest>
    {
        public ProjectTaskFoldersFolderNameComboboxGetRequestValidator()
            // Nothing to do, no additional "order of magnitude" validation along the already FK related validations in this case
        {

        }
    }
}
