/*
 * Validates partial host updates: each optional field is checked only when its HasValue flag says
 * it was sent, while HostId is always required to be positive.
 */
using AlmeVia.AutomationService.DTO.Common.TestHost;
using AlmeVia.AutomationService.Validation.Common.Base;
using ServiceStack.FluentValidation;

namespace AlmeVia.AutomationService.Validation.Common.TestHost
{
    public class RequestHostPatchValidatorBase<T> : BaseValidator<T> where T : RequestHostPatchBase
    {
        public RequestHostPatchValidatorBase()
        {
            // A sent HostName must be non-empty and at most 100 characters; null passes the Must,
            // leaving NotEmpty to report it, and the custom text applies only to the length check.
            RuleFor(t => t.HostName).NotEmpty()
                .When(t => t.HostNameHasValue)
                .Must(v => v == null || v.Length < 101)
                .When(t => t.HostNameHasValue)
                .WithMessage(MessagesForValidators.HostNameLength101FieldMessage);

            RuleFor(t => t.HostConfiguration).NotEmpty()
                .When(t => t.HostConfigurationHasValue)
                .Must(v => v == null || v.Length < 4001)
                .When(t => t.HostConfigurationHasValue)
                .WithMessage(MessagesForValidators.HostConfigurationLength4001FieldMessage);

            // Unlike the post rule, an empty OS passes here.
            RuleFor(t => t.OS)
                .Length(0, 100)
                .When(t => t.OSHasValue);

            RuleFor(t => t.HostId).GreaterThan(0);

            RuleFor(t => t.AgentVersion)
                .Length(0, 15)
                .When(t => t.AgentVersionHasValue);
        }
    }
}
