/*
 * Validates the requirement folder get-all request. It adds no rules, so it relies entirely on its
 * base validator.
 */
using ralbeRio.Service.Entity.UI.Folder.Requirement;

namespace ralbeRio.Service.Entity.Validation.UI.Folder.Requirement
{
    public class RequirementFolderGetAllRequestValidator : ProjectSpecificDtoRequestBaseValidator<RequirementFolderGetAllRequest>
    {
        public RequirementFolderGetAllRequestValidator() : base()
        {
        }
    }
}
