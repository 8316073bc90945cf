using ralbeRio.Service.Entity.UI.Folder.Release;

namespace ralbeRio.Service.Entity.Validation.UI.Folder.Release
{
    /// <summary>
    /// Reading one release folder by id relies fully on the base class rules.
    /// </summary>
    public class ReleaseFolderGetRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ReleaseFolderGetRequest>
    {
        public ReleaseFolderGetRequestValidator()
        // Nothing to do, no additional "order of magnitude" validation along the already FK related validations in this case
        {

        }
    }
}
