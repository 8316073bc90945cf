/*
 * Hands out IJiraCloudAddOnProvider instances resolved through the scope support provider, logging
 * each request at debug level.
 */
using ZALNETIA.Common.Contracts;
using evsaRio.Jira.Contracts;

namespace evsaRio.Jira
{
    public class JiraCloudAddOnProviderFactory : IJiraCloudAddOnProviderFactory
    {
        private ILogger _logger;
        private readonly IScopeSupportProvider _scopeSupportProvider;
        #region Constructor
        public JiraCloudAddOnProviderFactory(
            IScopeSupportProvider scopeSupportProvider, 
            ILogManager logManager)
        {
            _scopeSupportProvider = scopeSupportProvider;
            _logger = logManager.GetLogger("JiraCloudAddOnProviderFactory");
        }
		#endregion

        #region CreateProvider
        public IJiraCloudAddOnProvider CreateProvider()
        {
            _logger.Debug("Create Jira Cloud Add On Provider");
            // Nothing is constructed here; whether callers share an instance depends on how the
            // scope provider registers the type.
            return _scopeSupportProvider.GetInstance<IJiraCloudAddOnProvider>();
        }
		#endregion
    }
}
