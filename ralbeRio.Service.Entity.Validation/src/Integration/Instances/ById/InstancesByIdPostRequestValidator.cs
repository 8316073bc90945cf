/*
 * Checks post requests for an instance: when Secret is non-null it must be at most 255 characters
 * long and use only character codes 0 to 127, while a null Secret skips both rules.
 */
using ralbeRio.Service.Entity.Integration.Instances.ById;
using ralbeRio.Service.Entity.Validation.Common;
using ralbeRio.Service.Entity.Validation.Common.Interfaces;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.Integration.Instances.ById
{
	public class InstancesByIdPostRequestValidator : BaseValidator<InstancesByIdPostRequest>, IDtoValidator
	{
		/// <summary>
		/// A minimum of zero means an empty secret passes the length rule.
		/// </summary>
		private const int min_secret_length = 0;
		private const int max_secret_length = 255;
		private const int max_ascii_symbol_code = 127;

		public InstancesByIdPostRequestValidator()
		{
			#region Secret

			When(x => x.Secret != null, () =>
			{
				RuleFor(x => x.Secret)
					.Length(min_secret_length, max_secret_length);
				RuleFor(x => x.Secret)
					.Must(x => { foreach (char item in x) if ((int)item > max_ascii_symbol_code) return false; return true; })
					.WithMessage($"{MessagesForValidators.SecretFieldMessage} '{{0}}'.", x => x.Secret);
			});

			#endregion Secret
		}
	}
}
