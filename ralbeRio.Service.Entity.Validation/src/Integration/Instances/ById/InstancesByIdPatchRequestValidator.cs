/*
 * Checks patch requests for an instance: a supplied Secret passes only if every character code is
 * at most 127, and a null Secret is left unchecked so the request passes.
 */
using ralbeRio.Service.Entity.Integration.Instances.ById;
using ralbeRio.Service.Entity.Validation.Common;
using ralbeRio.Service.Entity.Validation.Common.Interfaces;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.Integration.Instances.ById
{
	public class InstancesByIdPatchRequestValidator : BaseValidator<InstancesByIdPatchRequest>, IDtoValidator
	{
		private const int min_secret_length = 0;
		private const int max_secret_length = 255;
		private const int max_ascii_symbol_code = 127;

		public InstancesByIdPatchRequestValidator()
		{
			#region Secret

			When(x => x.Secret != null, () =>
			{
				// On failure the message appends the rejected secret in quotes; for example "abé"
				// fails at é, whose code is 233.
				RuleFor(x => x.Secret)
					.Must(x => { foreach (char item in x) if ((int)item > max_ascii_symbol_code) return false; return true; })
					.WithMessage($"{MessagesForValidators.SecretFieldMessage} '{{0}}'.", x => x.Secret);
			});

			#endregion Secret
		}
	}
}
