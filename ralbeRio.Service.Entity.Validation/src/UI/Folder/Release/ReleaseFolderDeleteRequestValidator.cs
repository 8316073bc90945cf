using ralbeRio.Service.Entity.UI.Folder.Release;

namespace ralbeRio.Service.Entity.Validation.UI.Folder.Release
{
    /// <summary>
    /// Deleting a release folder takes only the id and project checks from the base.
    /// </summary>
    public class ReleaseFolderDeleteRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ReleaseFolderDeleteRequest>
    {
        public ReleaseFolderDeleteRequestValidator()
            // Nothing to do, no additional "order of magnitude" validation along the already FK related validations in this case
        {

        }
    }
}
