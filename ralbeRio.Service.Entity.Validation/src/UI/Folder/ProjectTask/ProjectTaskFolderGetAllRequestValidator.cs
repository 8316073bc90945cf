using ralbeRio.Service.Entity.UI.Folder.ProjectTask;

namespace ralbeRio.Service.Entity.Validation.UI.Folder.ProjectTask
{
    /// <summary>
    /// Listing project task folders relies only on the project base rules.
    /// </summary>
    public class ProjectTaskFolderGetAllRequestValidator : ProjectSpecificDtoRequestBaseValidator<ProjectTaskFolderGetAllRequest>
    {
        public ProjectTaskFolderGetAllRequestValidator()
            // Nothing to do, no additional "order of magnitude" validation along the already FK related validations in this case
        {

        }
    }
}
