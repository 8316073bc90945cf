using ralbeRio.Service.Entity.UI.Folder.ProjectTask;

namespace ralbeRio.Service.Entity.Validation.UI.Folder.ProjectTask
{
    /// <summary>
    /// Reading one project task folder by id adds no rules to those of the base.
    /// </summary>
    public class ProjectTaskFolderGetRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ProjectTaskFolderGetRequest>
    {
        public ProjectTaskFolderGetRequestValidator()
            // Nothing to do, no additional "order of magnitude" validation along the already FK related validations in this case
        {

        }
    }
}
