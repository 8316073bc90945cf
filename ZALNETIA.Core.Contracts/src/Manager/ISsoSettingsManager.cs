/*
 * Adds SsoSetting lookups by company subdomain string or by department id to the generic manager.
 */
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    public interface ISsoSettingsManager : IManagerContract<SsoSetting, int>
    {
        SsoSetting GetCompanySettings(string companySubDomain);
        SsoSetting GetByDeptId(int deptId);
    }
}
