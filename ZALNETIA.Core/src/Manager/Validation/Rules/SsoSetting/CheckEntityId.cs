/*
 * Validates the identity provider issuer of an enabled SSO setting. The issuer must be non-blank
 * on every save, and a new or changed value must parse as an absolute URI. Disabled settings skip
 * all checks.
 */
using System;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Manager.Validation.Rules.SsoSetting
{
	public class CheckEntityId : ValidationsBase<ZALNETIA.Common.Domain.SsoSetting>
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

		    if (string.IsNullOrWhiteSpace(newEntity.EntityId))
		    {
		        throw new Exception("The value of the Identity provider issuer field must be a valid URL address. Make sure the issuer address you enter matches the one of your identity management service.");
		    }

		    // An unchanged issuer is not parsed again. On create oldEntity is null, so the
		    // comparison is against null and the parse runs.
		    if (newEntity.EntityId == oldEntity?.EntityId)
		    {
		        return;
		    }

		    // A value without a scheme, such as a bare host name, is relative and fails.
		    if (!Uri.TryCreate(newEntity.EntityId, UriKind.Absolute, out _))
		    {
		        throw new Exception("The value of the Identity provider issuer field must be a valid URL address. Make sure the issuer address you enter matches the one of your identity management service.");
		    }
		}
	}
}
