/*
 * Validates the single sign-on URL of an enabled SSO setting. A blank URL always fails, and a new
 * or changed value must parse as an absolute URI. Disabled settings are not checked at all, so a
 * blank URL can be stored while the setting is disabled.
 */
using System;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Manager.Validation.Rules.SsoSetting
{
	public class CheckSingleSignOnUrl : ValidationsBase<ZALNETIA.Common.Domain.SsoSetting>
    {
        public override void Check(ZALNETIA.Common.Domain.SsoSetting newEntity, ZALNETIA.Common.Domain.SsoSetting oldEntity)
		{
		    if (newEntity == null)
			{
				return;
			}

		    if (!newEntity.IsEnabled)
		    {
		        return;
		    }

		    if (string.IsNullOrWhiteSpace(newEntity.SingleSignOnUrl))
		    {
		        throw new Exception("The value of the Single sign-on URL field must be a valid URL address. Make sure the URL you enter matches the one you gave to the identity management service.");
		    }

		    // On create oldEntity is null, so any non-blank value goes on to the parse.
		    if (newEntity.SingleSignOnUrl == oldEntity?.SingleSignOnUrl)
		    {
		        return;
		    }

		    // The parsed Uri is discarded; only whether parsing succeeds matters.
		    if (!Uri.TryCreate(newEntity.SingleSignOnUrl, UriKind.Absolute, out _))
		    {
		        throw new Exception("The value of the Single sign-on URL field must be a valid URL address. Make sure the URL you enter matches the one you gave to the identity management service.");
		    }
		}
	}
}
