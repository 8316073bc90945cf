/*
 * Gives each write request type that implements IRequestTestConfigurationWrite and
 * ICustomFieldsDto the inherited project-specific rules plus title, folder and custom-field
 * checks.
 */
using ServiceStack.FluentValidation;
using AlmeVia.AutomationService.Validation.Common.Base;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Interfaces;
using AlmeVia.Service.Entity.TestConfigurations;
using AlmeVia.Service.Entity.Validation.Common;

namespace AlmeVia.Service.Entity.Validation.TestConfiguration.V2
{
    public class TestConfigurationWriteValidator<T> : ProjectSpecificDtoRequestBaseValidator<T> where T : IRequestTestConfigurationWrite, ICustomFieldsDto
    {
        public TestConfigurationWriteValidator()
        {
            RuleFor(t => t.Title).Must(t => BaseValidator<T>.NotNullOrWhitespace(t)).WithMessage(MessagesForValidators.TitleFieldMessage);
            // The When guard repeats the blank test, so a blank title reports only the title
            // message and not a length error too.
            RuleFor(t => t.Title).Length(1, 255).When(t => BaseValidator<T>.NotNullOrWhitespace(t.Title));
            RuleFor(t => t.FolderId).GreaterThanOrEqualTo(0).When(t => t.FolderId.HasValue);

            // Each entry in CustomFields is checked by CustomFieldValidator.
            RuleFor(t => t.CustomFields).SetCollectionValidator(new CustomFieldValidator());
        }
    }
}
