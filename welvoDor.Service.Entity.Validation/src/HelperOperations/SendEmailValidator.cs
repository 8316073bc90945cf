/*
 * Checks a send-mail request before it is handled: the SMTP settings in EmailConfig, the
 * recipients in MailMessage and the IsProduction flag.
 */
using ServiceStack.FluentValidation;
using welvoDor.Service.Entity.DTO.HelperOperations;
using welvoDor.Service.Entity.Validation.Common;
using System.Linq;

namespace welvoDor.Service.Entity.Validation.HelperOperations
{
    public class SendEmailValidator : AuthenticationDataRequestValidator<SendEmail>
    {
        public SendEmailValidator()
        {
            RuleFor(r => r.EmailConfig).NotNull();
            RuleFor(r => r.EmailConfig.Sender).NotNull();
            RuleFor(r => r.EmailConfig.Password).NotNull();
            RuleFor(r => r.EmailConfig.Host).NotNull();
            // Port must be positive, so 0 or -1 fails.
            RuleFor(r => r.EmailConfig.Port).Must(r => r > 0);
            RuleFor(r => r.MailMessage).NotNull();
            RuleFor(r => r.MailMessage.To).NotNull();
            // Recipients equal to ValidationUtility.NullValue are rejected. A null list passes
            // here and is reported by the rule above. An empty list passes both rules, because All
            // is true when there are no items.
            RuleFor(r => r.MailMessage.To)
                .Must(lst => lst == null || lst.All(item => item != ValidationUtility.NullValue))
                .WithMessage("Value cannot be \"" + ValidationUtility.NullValue + "\"");
            RuleFor(r => r.IsProduction).NotEqual(ValidationUtility.NullBoolValue);
        }
    }
}
