/*
 * A LinkGenerator that can point generated links at a given application server instead of the
 * server URL the base class works out.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Manager.BizLogic;

namespace BatchJobs.Common
{
    public class AppServerLinkGenerator : LinkGenerator
    {
        private readonly string _appServerName;
        public AppServerLinkGenerator(
            IGlobalSettingsProvider globalSettingsProvider,
            IConfigProvider configProvider,
            ILorbevelRequestContext context,
            ISsoSettingsRepository ssoSettingsRepository,
            string appServerName
            ) : base(globalSettingsProvider, configProvider, context, ssoSettingsRepository)
        {
            _appServerName = appServerName;
        }

        protected override string GetServerURL()
        {
            // A null, empty or whitespace name falls back to the base URL; otherwise "app01"
            // becomes "app01/Common/".
            if (!string.IsNullOrWhiteSpace(_appServerName))
            {
                return $"{_appServerName}/Common/";
            }
            return base.GetServerURL();
        }
    }
}
