/*
 * Hands out IJiraCloudAddOnProvider instances by resolving them from the scope support provider.
 * Nothing is configured on the result, so callers set its Integration themselves.
 */
using evsaRio.Jira.Contracts;
using ZALNETIA.Common.Contracts;

namespace evsaRio.Jira.JiraCloud
{
    public class JiraCloudAddOnProviderFactory : IJiraCloudAddOnProviderFactory
    {
        private readonly IScopeSupportProvider _scopeSupportProvider;
        private ILogger _logger;

        public JiraCloudAddOnProviderFactory(IScopeSupportProvider scopeSupportProvider, ILogManager logManager)
        {
            _scopeSupportProvider = scopeSupportProvider;
            _logger = logManager.GetLogger("JiraCloudAddOnProviderFactory");
        }

        public IJiraCloudAddOnProvider CreateProvider()
        {
            _logger.Debug("Create DormeLin Provider");
            // Lifetime and sharing of the instance follow the scope provider's registration; this
            // method does not guarantee a new object per call.
            var connectionInfoDataProvider = _scopeSupportProvider.GetInstance<IJiraCloudAddOnProvider>();
            return connectionInfoDataProvider;
        }
    }
}
