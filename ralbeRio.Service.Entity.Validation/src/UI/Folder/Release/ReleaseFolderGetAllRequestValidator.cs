using ralbeRio.Service.Entity.UI.Folder.Release;

namespace ralbeRio.Service.Entity.Validation.UI.Folder.Release
{
    /// <summary>
    /// Listing all release folders in a project needs only the project check.
    /// </summary>
    public class ReleaseFolderGetAllRequestValidator : ProjectSpecificDtoRequestBaseValidator<ReleaseFolderGetAllRequest>
    {
        public ReleaseFolderGetAllRequestValidator()
            // Nothing to do, no additional "order of magnitude" validation along the already FK related validations in this case
        {

        }
    }
}
