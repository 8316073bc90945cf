/*
 * Checks the subject and body of email-preview requests for nine entity kinds. One generic
 * validator holds the rules. Each empty subclass closes it over a concrete request type, so that
 * type gets its own validator class.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.SendEmail.Preview;
using ralbeRio.Service.Entity.Validation.Common;

namespace ralbeRio.Service.Entity.Validation.UI.SendEmail
{
	/// <summary>
	/// T is constrained to SendEmailPreviewPostRequestBase so that the EmailSubject and EmailBody
	/// selectors compile for every closed type.
	/// </summary>
	public class SendEmailPreviewPostValidator<T> : EntityIdAndProjectSpecificDtoRequestBaseValidator<T>
		where T : SendEmailPreviewPostRequestBase
	{
		public SendEmailPreviewPostValidator()
		{
			// NotEmpty rejects null, empty and whitespace-only text. The Length bounds are
			// inclusive, so a 1000-character subject passes and a 1001-character one fails.
			RuleFor(x => x.EmailSubject).NotEmpty().Length(1, 1000);
			// The body follows the same pattern with a much larger ceiling: bodies of 1 to 100000
			// characters pass.
			RuleFor(x => x.EmailBody).NotEmpty().Length(1, 100000);
		}
	}

	public class DefectSendEmailPreviewPostRequestValidator : SendEmailPreviewPostValidator<DefectSendEmailPreviewPostRequest>
	{
	}

	public class ProjectTaskSendEmailPreviewPostRequestValidator
		: SendEmailPreviewPostValidator<ProjectTaskSendEmailPreviewPostRequest>
	{
	}

	public class ReleaseSendEmailPreviewPostRequestValidator
		: SendEmailPreviewPostValidator<ReleaseSendEmailPreviewPostRequest>
	{
	}

	public class RequirementSendEmailPreviewPostRequestValidator
		: SendEmailPreviewPostValidator<RequirementSendEmailPreviewPostRequest>
	{
	}

	public class TestConfigurationSendEmailPreviewPostRequestValidator
		: SendEmailPreviewPostValidator<TestConfigurationSendEmailPreviewPostRequest>
	{
	}

	public class TestHostSendEmailPreviewPostRequestValidator : SendEmailPreviewPostValidator<TestHostSendEmailPreviewPostRequest>
	{
	}

	public class TestScheduleSendEmailPreviewPostRequestValidator
	: SendEmailPreviewPostValidator<TestScheduleSendEmailPreviewPostRequest>
	{
	}

	public class TestSendEmailPreviewPostRequestValidator : SendEmailPreviewPostValidator<TestSendEmailPreviewPostRequest>
	{
	}

	public class TestSetSendEmailPreviewPostRequestValidator
		: SendEmailPreviewPostValidator<TestSetSendEmailPreviewPostRequest>
	{
	}
}
