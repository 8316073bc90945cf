/*
 * Reads and writes a department's SSO settings through the settings manager, translating between
 * the stored domain record and the COM-facing SSOSettingComObject with the mapper. A lookup by
 * department falls back to a fresh object carrying a generated domain name, while a lookup by
 * domain returns null when nothing is stored. Saving maps the incoming object, validates it, then
 * either inserts a new record with a generated domain or copies the editable fields onto the
 * stored one. Each public data method first writes to the request context, and domain generation
 * reuses the by-domain lookup to detect a domain another department already holds.
 */
using System;
using System.Runtime.InteropServices;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using Lorbevel.Mapping;
using System.Security.Cryptography.X509Certificates;
using System.Text.RegularExpressions;

namespace Lorbevel.SSOData
{
    /// <summary>
    /// Defines the data provider class that acts as a data access layer.
    /// </summary>
    [ComVisible(true)]
    public partial class SSODataProvider : ISSODataProvider
    {
        /// <summary>
        /// The SSO Settings mananger
        /// </summary>
        private readonly ISsoSettingsManager _ssoSettingsManager;

        /// <summary>
        /// The mapper
        /// </summary>
        private readonly IDataProviderMapper _mapper;

        /// <summary>
        /// Department lookup, used here only to derive a domain name from the company name.
        /// </summary>
        private readonly IDeptManager _deptManager;
        /// <summary>
        /// Request context whose UserId each public data method sets to 0 before calling the
        /// managers; saving also sets its DeptId.
        /// </summary>
        private readonly ILorbevelRequestContext _context;

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        /// <param name="ssoSettingsManager">The manager that handle SSO Settings data.</param>
        public SSODataProvider(ISsoSettingsManager ssoSettingsManager, IDataProviderMapper mapper, IDeptManager deptManager, ILorbevelRequestContext context)
        {
            this._mapper = mapper;
            this._ssoSettingsManager = ssoSettingsManager;
            this._deptManager = deptManager;
            this._context = context;
        }

        /// <summary>
        /// Gets the SSO setting entity.
        /// </summary>
        /// <returns>The SSO Setting object.</returns>
        public Entity.SSOSettingComObject GetSSOSettingComObject()
        {
            // Returns a blank settings object with no lookup; this is the type SaveSSOSetting
            // casts its untyped argument to.
            return new Entity.SSOSettingComObject();
        }

        /// <summary>
        /// Retrieves the SSO Setting object from the database.
        /// </summary>
        /// <param name="deptId">The dept identifier.</param>
        /// <param name="userId">The user identifier.</param>
        /// <param name="securityInfo">Security information.</param>
        /// <returns>The SSO Setting object.</returns>
        public Entity.SSOSettingComObject GetSSOSettingsByDeptId(int deptId, int userId, string securityInfo = null)
        {
            try
            {
                // Resets the context user to 0 regardless of the userId argument before the
                // manager call.
                _context.UserId = 0;
                ZALNETIA.Common.Domain.SsoSetting settings = this._ssoSettingsManager.GetByDeptId(deptId);

                Entity.SSOSettingComObject entity;

                // A missing record is not an error: the caller gets a blank object whose Domain
                // follows the same rule a first save uses, and nothing is persisted.
                if (settings == null)
                {
                    entity = new Entity.SSOSettingComObject();

                    entity.Domain = this.GenerateNewDomain(deptId);
                }
                else
                {
                    entity = this._mapper.Map<SsoSetting, Entity.SSOSettingComObject>(settings);
                }

                return entity;
            }
            catch (Exception)
            {
                // Rethrowing keeps the original stack trace, so the exception reaches the caller
                // unchanged.
                throw;
            }
        }

        /// <summary>
        /// Retrieves the SSO Setting object from the database.
        /// </summary>
        /// <param name="domain">The company domain name.</param>
        /// <param name="userId">The user identifier.</param>
        /// <param name="securityInfo">Security information.</param>
        /// <returns>The SSO Setting object.</returns>
        public Entity.SSOSettingComObject GetSSOSettingsByDomain(string domain, int userId, string securityInfo = null)
        {
            try
            {
                _context.UserId = 0;
                SsoSetting settings = this._ssoSettingsManager.GetCompanySettings(domain);

                // Unlike the department lookup, a missing record yields null; GenerateNewDomain
                // relies on that to tell whether a domain is free.
                return (settings != null) ? this._mapper.Map<SsoSetting, Entity.SSOSettingComObject>(settings) : null;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Save an sso setting.
        /// </summary>
        /// <param name="ssoSetting">The SSO Setting entity that will be save.</param>
        /// <param name="deptId">The dept identifier.</param>
        /// <param name="userId">The user identifier.</param>
        /// <param name="securityInfo">Security information.</param>
        /// <returns>The message indicating the save operation result.</returns>
        public string SaveSSOSetting(object ssoSetting, int deptId, int userId, string securityInfo = null)
        {
            try
            {
                _context.UserId = 0;
                // Unlike the read methods, saving also records the department on the context.
                _context.DeptId = deptId;
                // An argument of any other type throws InvalidCastException here, which the catch
                // below turns into the generic error message.
                var SsoSetting = (Entity.SSOSettingComObject)ssoSetting;

                ZALNETIA.Common.Domain.SsoSetting domainEntity = this._mapper.Map<Entity.SSOSettingComObject, ZALNETIA.Common.Domain.SsoSetting>(SsoSetting);
                // DeptId must be set before validation, which rejects 0 or less; any DeptId on the
                // incoming object is overwritten.
                domainEntity.DeptId = deptId;

                // Validation may also change domainEntity, resetting invalid fields of a disabled
                // setting, and those reset values are what gets stored below.
                string message = this.ValidateSettings(domainEntity);

                // An empty result means success to the caller, so any non-blank message stops the
                // save before anything is written.
                if (!string.IsNullOrWhiteSpace(message))
                {
                    return message;
                }

                ZALNETIA.Common.Domain.SsoSetting settings = this._ssoSettingsManager.GetByDeptId(deptId);

                // First save for the department: the domain is generated here and both timestamps
                // take the local time.
                if (settings == null)
                {
                    domainEntity.Domain = this.GenerateNewDomain(deptId);
                    domainEntity.UpdateUserId = userId;
                    domainEntity.DateCreated = DateTime.Now;
                    domainEntity.DateUpdated = DateTime.Now;

                    this._ssoSettingsManager.Add(domainEntity);
                }
                else
                {
                    // Only these fields are copied onto the stored record; its Domain, DeptId and
                    // DateCreated keep the values from the first save.
                    settings.CreateUserOnDemand = domainEntity.CreateUserOnDemand;
                    settings.DefaultProjectId = domainEntity.DefaultProjectId;
                    settings.DefaultSecurityGroupId = domainEntity.DefaultSecurityGroupId;
                    settings.DefaultTimeZone = domainEntity.DefaultTimeZone;
                    settings.AllowInternalLogon = domainEntity.AllowInternalLogon;
                    settings.EntityId = domainEntity.EntityId;
                    settings.SingleLogoutUrl = domainEntity.SingleLogoutUrl;
                    settings.SingleSignOnUrl = domainEntity.SingleSignOnUrl;
                    settings.X509Certificate = domainEntity.X509Certificate;
                    settings.IsEnabled = domainEntity.IsEnabled;
                    settings.UpdateUserId = userId;
                    settings.DateUpdated = DateTime.Now;

                    this._ssoSettingsManager.Update(settings);
                }

                return string.Empty;
            }
            catch (Exception)
            {
                // Every exception, including a failed cast or a manager error, is reported as this
                // fixed message instead of being thrown.
                return "Internal error.";
            }
        }

        /// <summary>
        /// Builds a domain from the department's company name, lowercased, with every non-word
        /// character, digit and underscore removed; "dept" is used when the department is not
        /// found. If another department already owns that domain, the department id is appended.
        /// Example: company "Acme Labs 2" in department 42 gives "acmelabs"; if that domain belongs
        /// to department 7, the result is "acmelabs42".
        /// </summary>
        private string GenerateNewDomain(int deptId)
        {
            string domain = "dept";

            var dept = this._deptManager.Get(deptId);

            if (dept != null)
            {
                domain = Regex.Replace(dept.CompanyName.ToLower(), @"[\W\d_]", string.Empty);
            }

            var settings = this.GetSSOSettingsByDomain(domain, 0);

            // A domain already held by this same department is reused rather than suffixed.
            if (settings == null || settings.DeptId == deptId)
            {
                return domain;
            }

            return $"{domain}{deptId}";
        }

        /// <summary>
        /// Returns the message of the first failing rule, or an empty string when all pass. For an
        /// enabled setting a bad value is rejected; for a disabled one the same value is reset to 0
        /// or null and checking continues, so a disabled setting can be saved with incomplete data.
        /// Checks run in a fixed order, and only the first problem is reported.
        /// </summary>
        private string ValidateSettings(SsoSetting settings)
        {
            // A project id of 0 passes here, but in the security group check below 0 also fails.
            if (settings.DefaultProjectId < 0)
            {
                if (settings.IsEnabled)
                {
                    return "The selected Default project is invalid. Try selecting an existing project from the list.";
                }
                else
                {
                    settings.DefaultProjectId = 0;
                }
            }

            if (settings.DefaultSecurityGroupId <= 0)
            {
                if (settings.IsEnabled)
                {
                    return "The selected Default security group is invalid. Try selecting an existing security group from the list.";
                }
                else
                {
                    settings.DefaultSecurityGroupId = 0;
                }
            }

            // The department check applies whether or not the setting is enabled.
            if (settings.DeptId <= 0)
            {
                return "The department ID is invalid. Please save the error code and contact our support team for help.";
            }

            if (string.IsNullOrWhiteSpace(settings.DefaultTimeZone))
            {
                if (settings.IsEnabled)
                {
                    return "The selected Default time zone is invalid. Try selecting an existing time zone from the list.";
                }
                else
                {
                    settings.DefaultTimeZone = null;
                }
            }

            // Only presence is checked here; whether the value is an absolute URI is checked after
            // the certificate.
            if (string.IsNullOrWhiteSpace(settings.EntityId))
            {
                if (settings.IsEnabled)
                {
                    return "The value of the Identity provider issuer field must be a valid URL address. Make sure the issuer address you enter matches those of your identity management service.";
                }
                else
                {
                    settings.EntityId = null;
                }
            }

            if (string.IsNullOrWhiteSpace(settings.SingleSignOnUrl))
            {
                if (settings.IsEnabled)
                {
                    return "The value of the Single sign-on URL field must be a valid URL address. Make sure the URL you enter matches those you given to the identity management service.";
                }
                else
                {
                    settings.SingleSignOnUrl = null;
                }
            }

            if (string.IsNullOrWhiteSpace(settings.X509Certificate))
            {
                if (settings.IsEnabled)
                {
                    return "The X.509 certificate field should not be empty. Try entering the proper certificate. You can find in on the application page of your identity management service.";
                }
                else
                {
                    settings.X509Certificate = null;
                }
            }
            else
            {
                byte[] certificate = new byte[settings.X509Certificate.Length * 2];
                Buffer.BlockCopy(settings.X509Certificate.ToCharArray(), 0, certificate, 0, certificate.Length);

                // Any exception from building the certificate counts as invalid data; the
                // certificate object itself is not kept.
                try
                {
                    var c = new X509Certificate2(certificate);
                }
                catch (Exception)
                {
                    if (settings.IsEnabled)
                    {
                        return "You have sent an invalid X.509 certificate. Make sure the certificate data you enter matches those provided by the identity management service.";
                    }
                    else
                    {
                        settings.X509Certificate = null;
                    }
                }
            }

            // These format checks run after the presence checks, so blank values of a disabled
            // setting are already null and skipped, while an enabled setting reaching this point
            // has non-blank values and only their format is tested.
            Uri uriResult;

            // Example: "sso-server" has no scheme, so TryCreate with UriKind.Absolute fails and
            // the value is rejected or cleared.
            if (!string.IsNullOrWhiteSpace(settings.EntityId) && !Uri.TryCreate(settings.EntityId, UriKind.Absolute, out uriResult))
            {
                if (settings.IsEnabled)
                {
                    return "The value of the Identity provider issuer field must be a valid URL address. Make sure the issuer address you enter matches those of your identity management service.";
                }
                else
                {
                    settings.EntityId = null;
                }
            }

            if (!string.IsNullOrWhiteSpace(settings.SingleSignOnUrl) && !Uri.TryCreate(settings.SingleSignOnUrl, UriKind.Absolute, out uriResult))
            {
                if (settings.IsEnabled)
                {
                    return "The value of the Single sign-on URL field must be a valid URL address. Make sure the URL you enter matches those you given to the identity management service.";
                }
                else
                {
                    settings.SingleSignOnUrl = null;
                }
            }

            // The logout URL is optional: a malformed value is cleared even for an enabled setting
            // and never reported.
            if (!string.IsNullOrWhiteSpace(settings.SingleLogoutUrl) && !Uri.TryCreate(settings.SingleLogoutUrl, UriKind.Absolute, out uriResult))
            {
                settings.SingleLogoutUrl = null;
            }

            // An empty string tells SaveSSOSetting that every rule passed.
            return string.Empty;
        }
    }
}
