/*
 * Limits an email alert patch's Title to at most 100 characters when a title is given.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.EmailAlert;

namespace ralbeRio.Service.Entity.Validation.UI.EmailAlert
{
	/// <summary>
	/// Validator for UI DTO 'EmailAlertPatchRequest'
	/// </summary>
	public class EmailAlertPatchRequestValidator : ProjectSpecificDtoRequestBaseValidator<EmailAlertPatchRequest>
	{
		public EmailAlertPatchRequestValidator()
		{
			// ApplyConditionTo.AllValidators ties the blank check to Length, so a null or
			// whitespace Title skips it, while 101 characters fail.
			When(RuleFor(x => x.Title).Length(0, 100), x => !string.IsNullOrWhiteSpace(x.Title), ApplyConditionTo.AllValidators);
		}
	}
}
