/*
 * Checks a partial update of a V2 test configuration: each field rule fires only when the request
 * marks that field as supplied or gives it a non-blank value, on top of the inherited base rules.
 */
using ServiceStack.FluentValidation;
using AlmeVia.AutomationService.Validation.Common.Base;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.TestConfigurations;
using AlmeVia.Service.Entity.Validation.Common;

namespace AlmeVia.Service.Entity.Validation.TestConfiguration.V2
{
    public class RequestTestConfigurationPatchValidator : IdentifiableAndProjectSpecificDtoRequestBaseValidator<RequestTestConfigurationPatchV2>
    {
        public RequestTestConfigurationPatchValidator()
        {
            // A title flagged as supplied may not be null or blank, so a patch cannot blank out
            // the title.
            RuleFor(t => t.Title).Must(NotNullOrWhitespace).When(t => t.TitleHasValue)
                .WithMessage(MessagesForValidators.TitleFieldMessage);

            // Length is only checked for non-blank titles: 255 characters passes, 256 fails with
            // the length message.
            RuleFor(t => t.Title).NotEmpty().When(t => NotNullOrWhitespace(t.Title)).Must(v => v.Length < 256)
                .When(t => NotNullOrWhitespace(t.Title)).WithMessage(MessagesForValidators.TitleFieldLength256Message);

            // FolderId zero is accepted and only negatives fail, and only when the request flags
            // the folder as supplied.
            RuleFor(t => t.FolderId).GreaterThanOrEqualTo(0).When(t => t.FolderIdHasValue);

            // Every custom field entry is checked on its own by CustomFieldValidator.
            RuleFor(t => t.CustomFields).SetCollectionValidator(new CustomFieldValidator());
        }
    }
}
