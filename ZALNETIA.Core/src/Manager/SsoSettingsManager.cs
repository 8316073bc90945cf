/*
 * Looks up single-sign-on settings by company subdomain or by department id, querying the settings
 * repository directly and returning the first match or null.
 */
using System.Linq.Expressions;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Repository;
using System.Linq;


namespace ZALNETIA.Core.Manager
{
    public class SsoSettingsManager :
        ManagerDecoratorBase<SsoSetting, int>,
        ISsoSettingsManager
    {
        private readonly ISsoSettingsRepository _ssoSettingsRepository;

        public SsoSettingsManager(
            IManagerContract<SsoSetting, int> baseManager,
            ISsoSettingsRepository ssoSettingsRepository)
            : base(baseManager)
        {
            _ssoSettingsRepository = ssoSettingsRepository;
        }

        protected override Expression<System.Func<SsoSetting, bool>> Filter => null;

        public SsoSetting GetCompanySettings(string companySubDomain)
        {
            // Domain is compared by exact equality; when several rows share a value, only the
            // first one the repository returns is used.
            return _ssoSettingsRepository.GetCollection(x => x.Domain == companySubDomain).FirstOrDefault();
        }

        public SsoSetting GetByDeptId(int deptId)
        {
            return _ssoSettingsRepository.GetCollection(x => x.DeptId == deptId).FirstOrDefault();
        }
    }
}
