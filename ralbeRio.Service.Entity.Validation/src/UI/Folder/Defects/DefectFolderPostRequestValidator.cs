/*
 * Validates a defect folder post request: FolderName must be 1 to 255 characters and has its own
 * message, Description may be at most 1000, and ParentId must be zero or greater.
 */
using ralbeRio.Service.Entity.UI.Folder.Defect;
using ralbeRio.Service.Entity.Validation.Common;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.Folder.Defects
{
    public class DefectFolderPostRequestValidator : ProjectSpecificDtoRequestBaseValidator<DefectFolderPostRequest>
    {
        public DefectFolderPostRequestValidator()
        {
            RuleFor(x => x.FolderName)
                .Length(1, 255)
                .WithMessage(MessagesForValidators.FolderNameFieldMessage);

            // An empty Description passes, since the minimum length is 0.
            RuleFor(x => x.Description)
                .Length(0, 1000);

            RuleFor(x => x.ParentId)
                .GreaterThanOrEqualTo(0);
        }
    }
}
