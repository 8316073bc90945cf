/*
 * Validates creation of a release folder with rules that apply on every request, in addition to
 * the base class rules.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.Folder.Release;
using ralbeRio.Service.Entity.Validation.Common;

namespace ralbeRio.Service.Entity.Validation.UI.Folder.Release
{
    public class ReleaseFolderPostRequestValidator : ProjectSpecificDtoRequestBaseValidator<ReleaseFolderPostRequest>
    {
        public ReleaseFolderPostRequestValidator()
        {
            RuleFor(x => x.FolderName).Length(1, 255).WithMessage(MessagesForValidators.FolderNameFieldMessage);
            // With a minimum of 0, only the 1000-character ceiling can fail.
            RuleFor(x => x.Description).Length(0, 1000);
            RuleFor(x => x.ParentId).GreaterThanOrEqualTo(0);
        }
    }
}
