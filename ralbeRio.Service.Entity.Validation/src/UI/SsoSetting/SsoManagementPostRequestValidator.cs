/*
 * Validates single sign-on settings posted for saving. Every rule is wrapped in a condition on
 * IsEnabled, so a request with SSO disabled passes whatever its other fields hold.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.SsoManagement;
using ralbeRio.Service.Entity.Validation.Common;
using ralbeRio.Service.Entity.Validation.Common.Interfaces;

namespace ralbeRio.Service.Entity.Validation.UI.SsoSetting
{
	public class SsoManagementPostRequestValidator : BaseValidator<SsoManagementPostRequest>, IDtoValidator
	{
		public SsoManagementPostRequestValidator()
		{
			// Once SSO is on, the entity id, sign-on URL and certificate must all be non-blank.
			When(x => x.IsEnabled, () => RuleFor(x => x.EntityId)
				.NotEmpty());

			When(x => x.IsEnabled, () => RuleFor(x => x.SingleSignOnUrl)
				.NotEmpty());

			When(x => x.IsEnabled, () => RuleFor(x => x.X509Certificate)
				.NotEmpty());

			// Zero is accepted here, unlike the security group below: a DefaultProjectId of 0
			// passes and -1 fails.
			When(x => x.IsEnabled, () => RuleFor(x => x.DefaultProjectId)
				.GreaterThanOrEqualTo(0));

			// This value must be strictly positive, so a DefaultSecurityGroupId of 0 fails when
			// SSO is enabled.
			When(x => x.IsEnabled, () => RuleFor(x => x.DefaultSecurityGroupId)
				.GreaterThan(0));

			When(x => x.IsEnabled, () => RuleFor(x => x.DefaultTimeZone)
				.NotEmpty());
		}
	}
}
