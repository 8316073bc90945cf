/*
 * Picks the factory that builds a connection-info provider for an integration, based on its
 * integration type string. Cloud integrations get an add-on provider with the integration attached
 * afterwards. All other types are handed to the Jira data provider factory.
 */
using evsaRio.Jira.Contracts;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;

namespace evsaRio.Jira
{
	public class ConnectionInfoDataProviderFactory : IConnectionInfoDataProviderFactory
	{
		private readonly IJiraDataProviderFactory _jiraDataProviderFactory;
		private readonly IJiraCloudAddOnProviderFactory _jiraCloudAddOnProviderFactory;
		private readonly ILogger _logger;

		public ConnectionInfoDataProviderFactory(IJiraDataProviderFactory jiraDataProviderFactory, IJiraCloudAddOnProviderFactory jiraCloudAddOnProviderFactory, ILogManager logManager)
		{
			_jiraDataProviderFactory = jiraDataProviderFactory;
			_jiraCloudAddOnProviderFactory = jiraCloudAddOnProviderFactory;
			_logger = logManager.GetLogger("ConnectionInfoDataProviderFactory");
		}


		public IConnectionInfoDataProvider CreateProvider(Integration instance)
		{
			_logger.Trace("Create ConnectionInfoDataProvider, instance type: {0}", instance.IntegrationType);
			// The lower-casing makes the match case-insensitive, so "JiraCloud" and "JIRACLOUD"
			// both take this branch; a null IntegrationType throws here.
			if (instance.IntegrationType.ToLower() == "jiracloud")
			{
				// The add-on factory takes no integration, so the instance is assigned on the next
				// line before returning; the hard cast throws if the created object lacks
				// IConnectionInfoDataProvider.
				var provider = (IConnectionInfoDataProvider)_jiraCloudAddOnProviderFactory.CreateProvider();
				provider.Integration = instance;
				return provider;
			}
			else
			 return _jiraDataProviderFactory.CreateProvider(instance) as IConnectionInfoDataProvider;
		}
	}
}
