/*
 * Validates email-send requests for nine entity kinds. Subject and body have the same bounds as
 * for previews, and the recipient lists are also checked. To is required, while Cc and Bcc are
 * checked only when they have entries. Addresses are checked by ValidEmailAddresses, which each
 * rule calls with the request, the list and the validation context. Empty subclasses bind the
 * generic rules to each concrete request type.
 */
using System.Linq;
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.SendEmail.Send;
using ralbeRio.Service.Entity.Validation.Common;
using ralbeRio.Service.Entity.Validation.Common.Interfaces;

namespace ralbeRio.Service.Entity.Validation.UI.SendEmail
{
	/// <summary>
	/// Besides the request base type, T must implement the project-specific and integer entity-id
	/// interfaces.
	/// </summary>
	public class SendEmailSendPostValidator<T> : EntityIdAndProjectSpecificDtoRequestBaseValidator<T>
		where T : SendEmailSendPostRequestBase, IProjectSpecificDto, IEntityIdSpecificDto<int>
	{
		public SendEmailSendPostValidator()
		{
			RuleFor(x => x.EmailSubject).NotEmpty().Length(1, 1000);
			RuleFor(x => x.EmailBody).NotEmpty().Length(1, 100000);
			// A null or empty To list fails NotEmpty. A filled list must then pass the address
			// check, and a failure reports the shared incorrect-address message.
			RuleFor(x => x.To).NotEmpty()
							.Must((x, y, z) => ValidEmailAddresses(x, y, z))
							.WithMessage(MessagesForValidators.IncorrectEmailAddress);

			// The When guard skips the address check for a null or empty Cc, so leaving out copies
			// is valid. Only a list with entries is inspected.
			RuleFor(x => x.Cc).Must((x, y, z) => ValidEmailAddresses(x, y, z)).When(x => x.Cc != null && x.Cc.Any())
							.WithMessage(MessagesForValidators.IncorrectEmailAddress);
			// Bcc follows the same optional rule as Cc.
			RuleFor(x => x.Bcc).Must((x, y, z) => ValidEmailAddresses(x, y, z)).When(x => x.Bcc != null && x.Bcc.Any())
							.WithMessage(MessagesForValidators.IncorrectEmailAddress);
		}
	}

	public class DefectSendEmailSendPostRequestValidator : SendEmailSendPostValidator<DefectSendEmailSendPostRequest>
	{
	}

	public class ProjectTaskSendEmailSendPostRequestValidator
		: SendEmailSendPostValidator<ProjectTaskSendEmailSendPostRequest>
	{
	}

	public class ReleaseSendEmailSendPostRequestValidator
		: SendEmailSendPostValidator<ReleaseSendEmailSendPostRequest>
	{
	}

	public class RequirementSendEmailSendPostRequestValidator
		: SendEmailSendPostValidator<RequirementSendEmailSendPostRequest>
	{
	}

	public class TestConfigurationSendEmailSendPostRequestValidator
		: SendEmailSendPostValidator<TestConfigurationSendEmailSendPostRequest>
	{
	}

	public class TestHostSendEmailSendPostRequestValidator : SendEmailSendPostValidator<TestHostSendEmailSendPostRequest>
	{
	}

	public class TestScheduleSendEmailSendPostRequestValidator
		: SendEmailSendPostValidator<TestScheduleSendEmailSendPostRequest>
	{
	}

	public class TestSendEmailSendPostRequestValidator : SendEmailSendPostValidator<TestSendEmailSendPostRequest>
	{
	}

	public class TestSetSendEmailSendPostRequestValidator
		: SendEmailSendPostValidator<TestSetSendEmailSendPostRequest>
	{
	}
}
