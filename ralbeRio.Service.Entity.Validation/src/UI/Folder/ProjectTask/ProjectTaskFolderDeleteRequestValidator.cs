using ralbeRio.Service.Entity.UI.Folder.ProjectTask;

namespace ralbeRio.Service.Entity.Validation.UI.Folder.ProjectTask
{
    /// <summary>
    /// Deleting a project task folder needs only the base id and project checks.
    /// </summary>
    public class ProjectTaskFolderDeleteRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ProjectTaskFolderDeleteRequest>
    {
        public ProjectTaskFolderDeleteRequestValidator()
            // Nothing to do, no additional "order of magnitude" validation along the already FK related validations in this case
        {

        }
    }
}
