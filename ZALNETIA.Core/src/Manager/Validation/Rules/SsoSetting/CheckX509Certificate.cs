/*
 * Validates the X.509 certificate text of an enabled SSO setting. A blank value always fails, and
 * a new or changed value must be accepted by the X509Certificate2 constructor. Disabled settings
 * skip all checks.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Manager.Validation.Rules.SsoSetting
{
	public class CheckX509Certificate : ValidationsBase<ZALNETIA.Common.Domain.SsoSetting>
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

		    if (string.IsNullOrWhiteSpace(newEntity.X509Certificate))
		    {
		        throw new Exception("You have sent an invalid X.509 certificate. Make sure the certificate data you enter matches the data provided by the identity management service.");
            }

		    if (newEntity.X509Certificate == oldEntity?.X509Certificate)
		    {
		        return;
		    }

			// Each char takes two bytes, so a 10-character string gives 20 bytes. BlockCopy copies
			// the chars' in-memory UTF-16 bytes unchanged.
			var rawData = new byte[newEntity.X509Certificate.Length * 2];
			Buffer.BlockCopy(newEntity.X509Certificate.ToCharArray(), 0, rawData, 0, rawData.Length);

		    try
		    {
		        // The certificate is built only to see whether construction throws. Any exception
		        // is replaced by the fixed message.
		        new X509Certificate2(rawData);
		    }
		    catch (Exception)
		    {
		        throw new Exception("You have sent an invalid X.509 certificate. Make sure the certificate data you enter matches the data provided by the identity management service.");
		    }
		}
	}
}
