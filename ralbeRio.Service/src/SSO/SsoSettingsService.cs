/*
 * Loads and saves a department's single sign-on configuration through the base class's
 * ExecuteRequest wrapper. Get finds settings either by department id or by domain. For a
 * department with no saved record, it returns only a proposed domain built by GenerateNewDomain.
 * Put maps the request to an entity and runs ValidateSettings, which both checks and rewrites
 * fields. It then either inserts a new record with a generated domain or copies the editable
 * fields onto the stored one. Validation is strict only while the settings are enabled; disabled
 * settings are saved with bad values cleared.
 */
#region

using System;
using System.Security.Cryptography.X509Certificates;
using System.Text.RegularExpressions;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.SSO.Settings;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;

#endregion

namespace ralbeRio.Service.SSO
{
    public class SsoSettingsService : SecureRequestServiceBase
    {
        #region Dependencies

        /// <summary>
        /// Used only to read the department's company name when building a domain.
        /// </summary>
        private readonly IDeptManager _deptManager;
        private readonly IDtoMapper _mapper;
        /// <summary>
        /// Source and store of SSO setting records, looked up either by department id or by domain.
        /// </summary>
        private readonly ISsoSettingsManager _ssoSettingsManager;

        #endregion

        #region Constructor

        /// <summary>
        /// The common request-handling dependencies go to the base class; only the last three are
        /// kept for the SSO-specific work.
        /// </summary>
        public SsoSettingsService(ISecurityByRequestProvider securityByRequestProvider,
            ILorbevelRequestContext requestContext, INotificationSendContext notificationSendContext, IQacServiceCache qacServiceCache, ICachingContext cachingContext, ISsoSettingsManager ssoSettingsManager,
            IDeptManager deptManager, IDtoMapper mapper) : base(
            securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext)
        {
            _ssoSettingsManager = ssoSettingsManager;
            _deptManager = deptManager;
            _mapper = mapper;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Returns the first error message as soon as a check fails, or an empty string when all
        /// pass. When IsEnabled is true, a missing or malformed required field is an error. When it
        /// is false, the same field is reset to 0 or null so partial settings can still be stored.
        /// The object is changed in place, and Put stores that changed object, so cleared fields
        /// reach the database as cleared.
        /// </summary>
        private string ValidateSettings(SsoSetting settings)
        {
            // Zero is accepted as a project id, while the security group check below rejects zero
            // as well.
            if (settings.DefaultProjectId < 0)
            {
                if (settings.IsEnabled)
                    return
                        "The selected Default project is invalid. Try selecting an existing project from the list.";

                settings.DefaultProjectId = 0;
            }

            if (settings.DefaultSecurityGroupId <= 0)
            {
                if (settings.IsEnabled)
                    return
                        "The selected Default security group is invalid. Try selecting an existing security group from the list.";

                settings.DefaultSecurityGroupId = 0;
            }

            // There is no reset path here: a record without a positive department id is rejected
            // even when disabled.
            if (settings.DeptId <= 0)
                return
                    "The department ID is invalid. Please save the error code and contact our support team for help.";

            if (string.IsNullOrWhiteSpace(settings.DefaultTimeZone))
            {
                if (settings.IsEnabled)
                    return "The selected Default time zone is invalid. Try selecting an existing time zone from the list.";

                settings.DefaultTimeZone = null;
            }
            
            if (string.IsNullOrWhiteSpace(settings.EntityId))
            {
                if (settings.IsEnabled)
                    return
                        "The value of the Identity provider issuer field must be a valid URL address. Make sure the issuer address you enter matches those of your identity management service.";

                settings.EntityId = null;
            }

            if (string.IsNullOrWhiteSpace(settings.SingleSignOnUrl))
            {
                if (settings.IsEnabled)
                    return
                        "The value of the Single sign-on URL field must be a valid URL address. Make sure the URL you enter matches those you given to the identity management service.";

                settings.SingleSignOnUrl = null;
            }

            if (string.IsNullOrWhiteSpace(settings.X509Certificate))
            {
                if (settings.IsEnabled)
                    return
                        "The X.509 certificate field should not be empty. Try entering the proper certificate. You can find in on the application page of your identity management service.";

                settings.X509Certificate = null;
            }
            else
            {
                // converting to byte array
                var data = new byte[settings.X509Certificate.Length * sizeof(char)];
                // Copies the string's UTF-16 code units at two bytes per char, so a
                // 1,000-character value yields 2,000 bytes for the certificate constructor.
                Buffer.BlockCopy(settings.X509Certificate.ToCharArray(), 0, data, 0, data.Length);

                try
                {
                    // The certificate object is discarded; only whether the constructor throws
                    // decides validity.
                    new X509Certificate2(data);
                }
                catch (Exception )
                {
                    if (settings.IsEnabled)
                        return
                            "You have sent an invalid X.509 certificate. Make sure the certificate data you enter matches those provided by the identity management service.";

                    settings.X509Certificate = null;
                }
            }

            // The format checks run after the emptiness checks, so an enabled record with an empty
            // issuer gets the emptiness message, and fields already nulled above are skipped here.
            Uri validUrl;

            if (!string.IsNullOrWhiteSpace(settings.EntityId) &&
                !Uri.TryCreate(settings.EntityId, UriKind.Absolute, out validUrl))
            {
                if (settings.IsEnabled)
                    return
                        "The value of the Identity provider issuer field must be a valid URL address. Make sure the issuer address you enter matches those of your identity management service.";

                settings.EntityId = null;
            }

            if (!string.IsNullOrWhiteSpace(settings.SingleSignOnUrl) &&
                !Uri.TryCreate(settings.SingleSignOnUrl, UriKind.Absolute, out validUrl))
            {
                if (settings.IsEnabled)
                    return
                        "The value of the Single sign-on URL field must be a valid URL address. Make sure the URL you enter matches those you given to the identity management service.";

                settings.SingleSignOnUrl = null;
            }

            // The logout URL is optional: a malformed value is cleared even for enabled settings
            // and is never reported as an error.
            if (!string.IsNullOrWhiteSpace(settings.SingleLogoutUrl) &&
                !Uri.TryCreate(settings.SingleLogoutUrl, UriKind.Absolute, out validUrl))
                settings.SingleLogoutUrl = null;

            return string.Empty;
        }

        /// <summary>
        /// Builds a domain from the department's company name in lower case, with digits,
        /// underscores and non-word characters removed, and falls back to "dept" when the
        /// department is not found. If a different department already owns that domain, the
        /// department id is appended. For example, "Acme 2 Labs, Inc." for department 42 gives
        /// "acmelabsinc", or "acmelabsinc42" when another department holds it.
        /// </summary>
        private string GenerateNewDomain(int deptId)
        {
            var newDomain = "dept";

            var dept = _deptManager.Get(deptId);
            if (dept != null)
            {
                newDomain = Regex.Replace(dept.CompanyName.ToLower(), @"[\W\d_]", string.Empty);
            }

            var comapnySettings = _ssoSettingsManager.GetCompanySettings(newDomain);

            //if the settings for the same domain exists chnage the domain name to be distinct
            return comapnySettings == null || comapnySettings.DeptId == deptId
                ? newDomain
                : $"{newDomain}{deptId}";
        }

        #endregion

        #region Get

        /// <summary>
        /// With a positive DeptId the lookup is by department, and a department with no record gets
        /// a response holding only a proposed domain. Otherwise the lookup is by Domain, and an
        /// unknown domain yields a null response.
        /// </summary>
        public SsoSettingsResponse Get(SsoSettingsGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                SsoSetting ssoSettings;
                if (r.DeptId > 0)
                {
                    ssoSettings = _ssoSettingsManager.GetByDeptId(r.DeptId);
                    if (ssoSettings == null)
                    {
                        return new SsoSettingsResponse
                        {
                            Domain = GenerateNewDomain(r.DeptId)
                        };
                    }
                }                
                else
                {
                    ssoSettings = _ssoSettingsManager.GetCompanySettings(r.Domain);
                }

                return ssoSettings == null
                    ? null
                    : _mapper.MapToResponse<SsoSettingsResponse, SsoSetting>(ssoSettings);
            });
        }

        #endregion

        #region Put

        /// <summary>
        /// A validation failure surfaces as a plain Exception carrying the user-facing message from
        /// ValidateSettings, before any lookup or write.
        /// </summary>
        public void Put(SsoSettingsPutRequest request)
        {
            ExecuteRequest(request, r =>
            {
                var ssoSettings = _mapper.MapFromRequest<SsoSetting, SsoSettingsPutRequest>(r);
                
                var message = ValidateSettings(ssoSettings);
                if (!string.IsNullOrWhiteSpace(message))
                    throw new Exception(message);

                // Whether a stored record exists for the request's DeptId decides between insert
                // and update.
                var dbSettings = _ssoSettingsManager.GetByDeptId(r.DeptId);

                if (dbSettings == null)
                {
                    // add settings to database
                    ssoSettings.Domain =  GenerateNewDomain(r.DeptId);
                    ssoSettings.UpdateUserId = r.UserId;
                    ssoSettings.DateCreated= DateTime.Now;
                    ssoSettings.DateUpdated = DateTime.Now;

                    _ssoSettingsManager.Add(ssoSettings);
                    return;
                }

                // update current record
                dbSettings.CreateUserOnDemand = ssoSettings.CreateUserOnDemand;
                dbSettings.DefaultProjectId = ssoSettings.DefaultProjectId;
                dbSettings.DefaultSecurityGroupId = ssoSettings.DefaultSecurityGroupId;
                dbSettings.DefaultTimeZone = ssoSettings.DefaultTimeZone;
                dbSettings.AllowInternalLogon = ssoSettings.AllowInternalLogon;
                dbSettings.EntityId = ssoSettings.EntityId;
                dbSettings.SingleLogoutUrl = ssoSettings.SingleLogoutUrl;
                dbSettings.SingleSignOnUrl = ssoSettings.SingleSignOnUrl;
                dbSettings.X509Certificate = ssoSettings.X509Certificate;
                dbSettings.IsEnabled = ssoSettings.IsEnabled;
                dbSettings.UpdateUserId = r.UserId;
                dbSettings.DateUpdated = DateTime.Now;
                _ssoSettingsManager.Update(dbSettings);
            });
        }

        #endregion
    }
}
