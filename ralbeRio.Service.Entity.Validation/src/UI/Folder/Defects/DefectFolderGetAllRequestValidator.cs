using ralbeRio.Service.Entity.UI.Folder.Defect;

namespace ralbeRio.Service.Entity.Validation.UI.Folder.Defects
{
    /// <summary>
    /// Listing all defect folders in a project needs only the project check.
    /// </summary>
    public class DefectFolderGetAllRequestValidator : ProjectSpecificDtoRequestBaseValidator<DefectFolderGetAllRequest>
    {
        public DefectFolderGetAllRequestValidator()
            // Nothing to do, no additional "order of magnitude" validation along the already FK related validations in this case
        {

        }
    }
}
