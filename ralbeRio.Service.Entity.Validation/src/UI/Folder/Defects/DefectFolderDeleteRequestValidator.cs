using ralbeRio.Service.Entity.UI.Folder.Defect;

namespace ralbeRio.Service.Entity.Validation.UI.Folder.Defects
{
    /// <summary>
    /// Deleting a defect folder takes its id and project checks from the base class.
    /// </summary>
    public class DefectFolderDeleteRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<DefectFolderDeleteRequest>
    {
        public DefectFolderDeleteRequestValidator()
            // Nothing to do, no additional "order of magnitude" validation along the already FK related validations in this case
        {

        }
    }
}
