using ralbeRio.Service.Entity.UI.Folder.Release;

namespace ralbeRio.Service.Entity.Validation.UI.Folder.Release
{
    /// <summary>
    /// The release folder combobox only needs the project check from the base.
    /// </summary>
    public class ReleaseFoldersComboboxGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<ReleaseFoldersComboboxGetRequest>
    {
        public ReleaseFoldersComboboxGetRequestValidator()
            // Nothing to do, no additional "order of magnitude" validation along the already FK related validations in this case
        {

        }
    }
}
