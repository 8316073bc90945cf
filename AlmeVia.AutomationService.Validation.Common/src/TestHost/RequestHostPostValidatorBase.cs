/*
 * Validates new host registrations: HostName, HostConfiguration and OS are required and
 * length-capped, while AgentVersion may be blank but is capped at 15 characters.
 */
using AlmeVia.AutomationService.DTO.Common.TestHost;
using AlmeVia.AutomationService.Validation.Common.Base;
using ServiceStack.FluentValidation;

namespace AlmeVia.AutomationService.Validation.Common.TestHost
{
    public class RequestHostPostValidatorBase<T> : BaseValidator<T> where T : RequestHostPostBase
    {
        public RequestHostPostValidatorBase()
        {
            // IsNullOrWhiteSpace rejects blank input and Length < 101 caps it, so "   " fails and
            // a 100-character name passes.
            RuleFor(t => t.HostName).Must(v => !string.IsNullOrWhiteSpace(v) && v.Length < 101)
                .WithMessage(MessagesForValidators.HostNameFieldMessage);

            RuleFor(t => t.HostConfiguration)
                .Must(v => !string.IsNullOrWhiteSpace(v) && v.Length < 4001)
                .WithMessage(MessagesForValidators.HostConfigurationFieldMessage);


            RuleFor(t => t.OS).Must(v => !string.IsNullOrWhiteSpace(v) && v.Length < 101)
                .WithMessage(MessagesForValidators.OsFieldMessage);

            // Reversed check: blank passes at once, and a 16-character version fails.
            RuleFor(t => t.AgentVersion).Must(v => string.IsNullOrWhiteSpace(v) || v.Length < 16)
                .WithMessage(MessagesForValidators.AgentVersionFieldMessage);
        }
    }
}
