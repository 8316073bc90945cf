/*
 * Validates a partial folder update on top of the inherited entity-code rules. A folder name
 * marked as supplied must be non-blank, and any non-blank name must be 1 to 255 characters.
 * Description and parent name are length-checked only when marked as supplied and non-blank.
 */
using ServiceStack.FluentValidation;
using AlmeVia.Service.Entity.Folders;
using AlmeVia.Service.Entity.Validation.Common.Interfaces;
using static AlmeVia.AutomationService.Validation.Common.Base.MessagesForValidators;
using static AlmeVia.AutomationService.Validation.Common.Base.BaseValidator<AlmeVia.Service.Entity.Folders.RequestFolderPatch>;

namespace AlmeVia.Service.Entity.Validation.Folder;

public class RequestFolderPatchValidator : RequestFolderBaseValidator<RequestFolderPatch>
{
    /// <summary>
    /// Upper length bound for ParentName: 1048576 = 1024 × 1024 characters.
    /// </summary>
    private const int VarcharmaxLength = 1048576;

    public RequestFolderPatchValidator(IEntityCodeValidator entityCodeValidator)
        : base(entityCodeValidator)
    {
        RuleFor(t => t.FolderName)
            .Must(NotNullOrWhitespace)
            .When(t => t.FolderNameHasValue)
            .WithMessage(FolderNameFieldMessage);
        
        RuleFor(t => t.FolderName)
            .Length(1, 255).When(t => NotNullOrWhitespace(t.FolderName));

        // Inclusive bounds: a 1000-character description passes and 1001 fails.
        RuleFor(t => t.Description)
            .Length(0, 1000)
            .When(t => t.DescriptionHasValue && NotNullOrWhitespace(t.Description));
        
        RuleFor(t => t.ParentName)
            .Length(0, VarcharmaxLength)
            .When(t => t.ParentNameHasValue && NotNullOrWhitespace(t.ParentName));
    }
}
