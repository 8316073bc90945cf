using ralbeRio.Service.Entity.UI.Folder.Requirement;

namespace ralbeRio.Service.Entity.Validation.UI.Folder.Requirement
{
    /// <summary>
    /// Checks a single requirement folder read by id and project; the base class supplies every
    /// rule and this adds none.
    /// </summary>
    public class RequirementFolderGetRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<RequirementFolderGetRequest>
    {
        public RequirementFolderGetRequestValidator()
            // Nothing to do, no additional "order of magnitude" validation along the already FK related validations in this case
        {

        }
    }
}
