/*
 * Validates requests to delete email templates for defects, project tasks and releases. The
 * generic class declares no rules of its own, so any checking comes from its base validator. Each
 * subclass fixes the request type.
 */
using ralbeRio.Service.Entity.UI.SendEmail.Template;
using ralbeRio.Service.Entity.UI.SendEmail.Template.Defect;
using ralbeRio.Service.Entity.UI.SendEmail.Template.ProjectTask;
using ralbeRio.Service.Entity.UI.SendEmail.Template.Release;
using ralbeRio.Service.Entity.Validation.Common;

namespace ralbeRio.Service.Entity.Validation.UI.SendEmail.Template
{
	public class SendEmailTemplateDeleteValidator<T> : EntityIdAndProjectSpecificDtoRequestBaseValidator<T>
		where T : SendEmailTemplateDeleteBase
	{
		/// <summary>
		/// Adds no rules, so construction only runs the base constructor.
		/// </summary>
		public SendEmailTemplateDeleteValidator()
		{
		}
	}

	public class SendEmailDefectTemplateDeleteRequestValidator : SendEmailTemplateDeleteValidator<SendEmailDefectTemplateDeleteRequest>
	{
	}

	public class SendEmailProjectTaskTemplateDeleteRequestValidator
		: SendEmailTemplateDeleteValidator<SendEmailProjectTaskTemplateDeleteRequest>
	{
	}

	public class SendEmailReleaseTemplateDeleteRequestValidator
		: SendEmailTemplateDeleteValidator<SendEmailReleaseTemplateDeleteRequest>
	{
	}
}
