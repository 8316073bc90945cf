using ralbeRio.Service.Entity.UI.Folder.Defect;

namespace ralbeRio.Service.Entity.Validation.UI.Folder.Defects
{
    /// <summary>
    /// Reading one defect folder by id uses the base class rules only.
    /// </summary>
    public class DefectFolderGetRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<DefectFolderGetRequest>
    {
        public DefectFolderGetRequestValidator()
            // Nothing to do, no additional "order of magnitude" validation along the already FK related validations in this case
        {

        }
    }
}
