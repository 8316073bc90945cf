/*
 * Validates a new folder request on top of the rules in RequestFolderBaseValidator. FolderName is
 * required, and the length rules for FolderName, Description and ParentName run only when
 * NotNullOrWhitespace accepts that field.
 */
using ServiceStack.FluentValidation;
using AlmeVia.AutomationService.Validation.Common.Base;
using AlmeVia.Service.Entity.Folders;
using AlmeVia.Service.Entity.Validation.Common.Interfaces;

namespace AlmeVia.Service.Entity.Validation.Folder
{
    public class RequestFolderPostValidator : RequestFolderBaseValidator<RequestFolderPost>
    {
        private const int VarcharmaxLength = 1048576; // (2^31) / 2048 = 1048576

        public RequestFolderPostValidator(IEntityCodeValidator entityCodeValidator) : base(entityCodeValidator)
        {
            // A null, empty or whitespace FolderName fails this rule, whatever the guarded Length
            // rule that follows does.
            RuleFor(x => x.FolderName).NotEmpty();

            RuleFor(t => t.FolderName).Length(1, 255).When(t => NotNullOrWhitespace(t.FolderName));

            RuleFor(t => t.Description).Length(0, 1000).When(t => NotNullOrWhitespace(t.Description));

            RuleFor(t => t.ParentName).Length(0, VarcharmaxLength).When(t => NotNullOrWhitespace(t.ParentName));
        }
    }
}
