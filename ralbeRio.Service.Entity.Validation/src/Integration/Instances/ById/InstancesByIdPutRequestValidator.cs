/*
 * Checks put requests for an instance with the same secret rules as post: a non-null Secret must
 * be 0 to 255 characters long and use only character codes up to 127.
 */
using ralbeRio.Service.Entity.Integration.Instances.ById;
using ralbeRio.Service.Entity.Validation.Common;
using ralbeRio.Service.Entity.Validation.Common.Interfaces;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.Integration.Instances.ById
{
	public class InstancesByIdPutRequestValidator : BaseValidator<InstancesByIdPutRequest>, IDtoValidator
	{
		private const int min_secret_length = 0;
		private const int max_secret_length = 255;
		private const int max_ascii_symbol_code = 127;

		public InstancesByIdPutRequestValidator()
		{
			#region Secret

			When(x => x.Secret != null, () =>
			{
				RuleFor(x => x.Secret)
					.Length(min_secret_length, max_secret_length);
				// This rule is separate from the length check, so a 300-character non-ASCII secret
				// reports both failures.
				RuleFor(x => x.Secret)
					.Must(x => { foreach (char item in x) if ((int)item > max_ascii_symbol_code) return false; return true; })
					.WithMessage($"{MessagesForValidators.SecretFieldMessage} '{{0}}'.", x => x.Secret);
			});

			#endregion Secret
		}
	}
}
