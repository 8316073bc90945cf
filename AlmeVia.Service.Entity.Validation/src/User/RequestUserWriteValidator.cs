/*
 * Checks user write requests on top of the rules inherited from RequestUserBaseValidator. Email,
 * first name and last name must be non-blank and within a length limit. The phone, fax, pager and
 * time-zone fields only have their length capped.
 */
using System.Diagnostics.CodeAnalysis;
using ServiceStack.FluentValidation;
using AlmeVia.AutomationService.Validation.Common.Base;
using AlmeVia.Service.Entity.Common.Interfaces;
using AlmeVia.Service.Entity.Users;

namespace AlmeVia.Service.Entity.Validation.User
{
	[SuppressMessage("ReSharper", "LambdaExpressionCanBeConvertedToMethodGroup")]
	internal class RequestUserWriteValidator<T> : RequestUserBaseValidator<T> where T : IRequestUserWrite, IDeptSpecificDto
	{
		public RequestUserWriteValidator()
		{
			// A blank email gets its own message. A non-blank email must also look like an address
			// and fit within 255 characters, and each of these checks has its own message.
			RuleFor(x => x.Email).Must(BaseValidator<T>.NotNullOrWhitespace).WithMessage(MessagesForValidators.EmailFieldMessage)
				.EmailAddress().WithMessage(MessagesForValidators.InvalidEmailFieldMessage)
				.Length(1, 255).WithMessage(MessagesForValidators.EmailFieldLengthMessage);

			RuleFor(x => x.FirstName).Must(BaseValidator<T>.NotNullOrWhitespace).WithMessage(MessagesForValidators.FirstNameFieldMessage)
				.Length(1, 25).WithMessage(MessagesForValidators.FirstNameFieldLengthMessage);

			RuleFor(x => x.LastName).Must(BaseValidator<T>.NotNullOrWhitespace).WithMessage(MessagesForValidators.LastNameFieldMessage)
				.Length(1, 25).WithMessage(MessagesForValidators.LastNameFieldLengthMessage);

			// Length(0, 25) lets null or empty values through and rejects only values longer than
			// 25 characters, using the default message.
			RuleFor(x => x.WorkPhone).Length(0, 25);
			RuleFor(x => x.Fax).Length(0, 25);
			RuleFor(x => x.CellPhone).Length(0, 25);
			RuleFor(x => x.HomePhone).Length(0, 25);
			RuleFor(x => x.OtherPhone).Length(0, 25);
			RuleFor(x => x.Pager).Length(0, 25);

			RuleFor(x => x.TimeZoneCode).Length(0, 100);
		}
	}
}
