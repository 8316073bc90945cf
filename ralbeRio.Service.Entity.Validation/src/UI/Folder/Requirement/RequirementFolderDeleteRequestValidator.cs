/*
 * Validates the requirement folder delete request. It adds no rules of its own, so every check
 * comes from the generic base validator.
 */
using ralbeRio.Service.Entity.UI.Folder.Requirement;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.Folder.Requirement
{
    public class RequirementFolderDeleteRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<RequirementFolderDeleteRequest>
    {
        public RequirementFolderDeleteRequestValidator() : base ()
        {
        }
    }
}
