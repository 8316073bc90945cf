/*
 * Validates creation of a requirement folder, with three field rules that run on every request
 * after the base class constructor has registered its own.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.Folder.Requirement;
using ralbeRio.Service.Entity.Validation.Common;

namespace ralbeRio.Service.Entity.Validation.UI.Folder.Requirement
{
    public class RequirementFolderPostRequestValidator : ProjectSpecificDtoRequestBaseValidator<RequirementFolderPostRequest>
    {
        public RequirementFolderPostRequestValidator()
        {
            RuleFor(x => x.FolderName).Length(1, 255).WithMessage(MessagesForValidators.FolderNameFieldMessage);
            RuleFor(x => x.Description).Length(0, 1000);
            // A ParentId of 0 passes and -1 fails.
            RuleFor(x => x.ParentId).GreaterThanOrEqualTo(0);
        }
    }
}
