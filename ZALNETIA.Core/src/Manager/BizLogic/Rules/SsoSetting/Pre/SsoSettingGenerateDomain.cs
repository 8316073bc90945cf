/*
 * Pre-save rule that assigns a domain to a newly created SSO setting. It makes a lowercase,
 * letters-only name from the request department's company name. It then checks existing SSO
 * settings for that domain and appends the department id when another department already holds it.
 */
namespace ZALNETIA.Core.Manager.BizLogic.Rules.SsoSetting.Pre
{
    using System;
    using System.Linq;
    using ZALNETIA.Common.Contracts;
    using ZALNETIA.Common.Domain;
    using ZALNETIA.Core.Contracts.Manager;
    using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
    using ZALNETIA.Core.Contracts.Repository;
    using System.Text.RegularExpressions;

    public class SsoSettingGenerateDomain : IBizPreRule<ZALNETIA.Common.Domain.SsoSetting>
    {
        private readonly ILorbevelRequestContext _requestContext;
        private readonly IDeptManager _deptManager;
        private readonly ISsoSettingsRepository _ssoSettingsRepository;

        /// <summary>
        /// Initializes an instance of the <see cref="SsoSettingGenerateDomain"/> class.
        /// </summary>
        /// <param name="requestContext">LORBEVEL Request Context</param>
        /// <param name="deptManager">Department Manager.</param>
        /// <param name="ssoSettingsRepository">SSO Settings Repository.</param>
        public SsoSettingGenerateDomain(ILorbevelRequestContext requestContext, IDeptManager deptManager, ISsoSettingsRepository ssoSettingsRepository)
        {
            _requestContext = requestContext;
            _deptManager = deptManager;
            _ssoSettingsRepository = ssoSettingsRepository;
        }

        /// <inheritdoc/>
        public ZALNETIA.Common.Domain.SsoSetting Process(ZALNETIA.Common.Domain.SsoSetting newEntity, ZALNETIA.Common.Domain.SsoSetting oldEntity)
        {           
            if (newEntity == null || oldEntity != null)
            {
                return newEntity;
            }
            
            var deptId = _requestContext.DeptId;
            var dept = _deptManager.Get(deptId);

            // Generate unique domain value.
            var strCompanyName = "dept";
            // If the department lookup returns null, the base name stays the fallback value set
            // just above.
            if (dept != null)
            {
                // Remove spaces, numbers, special chars from company name.
                strCompanyName = Regex.Replace(dept.CompanyName.ToLower(), @"[\W\d_]", string.Empty);
            }

            var ssoDomain = _ssoSettingsRepository.GetCollection(x => x.Domain == strCompanyName).FirstOrDefault();
            // The plain name is kept when it is unused or already belongs to this department;
            // otherwise the department id is appended. Example: company "Acme Labs 2, Inc." gives
            // "acmelabsinc". If department 7 already owns that domain and the request is for
            // department 12, the result is "acmelabsinc12".
            newEntity.Domain = ssoDomain == null || ssoDomain.DeptId == deptId ? strCompanyName : $"{strCompanyName}{deptId}";

            return newEntity;
        }
    }
}
