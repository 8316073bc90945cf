/*
 * Validates Jira Cloud connection settings for the integration-connection framework.
 * CheckConnection takes a generic parameter object. When it is a
 * JiraCloudIntegrationConnectionParams with a URL and a password, it builds an Integration tagged
 * "JiraCloud", runs the add-on provider's VerifyAddOn on it, and then asks a data provider created
 * from that Integration whether it can connect. GetConnectionParamType tells callers which
 * parameter class to supply.
 */
using System;
using ZALNETIA.Core.Contracts.Business.IntegrationConnection;

using evsaRio.Jira.Contracts;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Connector;

namespace ralbeRio.JiraIntegrationConnection
{
	public class JiraCloudIntegrationConnectionParams: IConnectionParams
	{
		public string URL { get; set; }
		public string Login { get; set; }
		public string Password { get; set; }
		public string Settings { get; set; }
	}

	public class JiraCloudIntegrationConnection: IIntegrationConnectionProvider
	{
		private readonly IJiraCloudAddOnProviderFactory _jiraCloudAddOnProviderFactory;
		private readonly IJiraDataProviderFactory      _jiraDataProviderFactory;
		private readonly ILogger                       _logger;

		public string IntegrationType => "JiraCloud";

		public JiraCloudIntegrationConnection(IJiraDataProviderFactory jiraDataProviderFactory, IJiraCloudAddOnProviderFactory jiraCloudAddOnProviderFactory, ILogManager logManager)
		{
			_jiraCloudAddOnProviderFactory = jiraCloudAddOnProviderFactory;
			_jiraDataProviderFactory = jiraDataProviderFactory;

			_logger = logManager.GetLogger(nameof(JiraCloudIntegrationConnection));
		}

		public bool CheckConnection(IConnectionParams connectionParams)
		{
			// A null input or a parameter object of another type yields null here, and the ?.
			// check below turns that into a false result instead of an exception.
			var jiraCloudConnectionParams = connectionParams as JiraCloudIntegrationConnectionParams;

			if (string.IsNullOrWhiteSpace(jiraCloudConnectionParams?.URL)
				|| string.IsNullOrWhiteSpace(jiraCloudConnectionParams.Password))
			{
				return false;
			}

			var jiraCloudAddOnProvider = _jiraCloudAddOnProviderFactory.CreateProvider();

			var integration = new Integration
							  {
								  URL             = jiraCloudConnectionParams.URL,
								  Password        = jiraCloudConnectionParams.Password,
								  IntegrationType = IntegrationType
							  };

			// VerifyAddOn runs before the data provider is created, so the connection check
			// happens only after this call returns.
			jiraCloudAddOnProvider.VerifyAddOn(integration);

			var jiraDataProvider = _jiraDataProviderFactory.CreateProvider(new Connect {Integration = integration});

			return jiraDataProvider.CheckConnection();
		}

		public Type GetConnectionParamType() => typeof(JiraCloudIntegrationConnectionParams);
	}
}
