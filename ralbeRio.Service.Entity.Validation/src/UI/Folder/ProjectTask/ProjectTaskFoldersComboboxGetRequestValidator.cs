using ralbeRio.Service.Entity.UI.Folder.ProjectTask;

namespace ralbeRio.Service.Entity.Validation.UI.Folder.ProjectTask
{
    /// <summary>
    /// The project task folder combobox needs the project check only.
    /// </summary>
    public class ProjectTaskFoldersComboboxGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<ProjectTaskFoldersComboboxGetRequest>
    {
        public ProjectTaskFoldersComboboxGetRequestValidator()
            // Nothing to do, no additional "order of magnitude" validation along the already FK related validations in this case
        {

        }
    }
}
