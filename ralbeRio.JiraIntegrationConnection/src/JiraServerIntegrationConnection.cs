/*
 * Checks Jira Server connection settings. CheckConnection accepts a generic parameter object. When
 * it is a JiraServerIntegrationConnectionParams with URL, login and password all present, it wraps
 * them in an Integration tagged "JiraServer" and returns the result of CheckConnection on a data
 * provider built from it. Unlike the cloud variant, it has no add-on verification step.
 */
using System;
using ZALNETIA.Core.Contracts.Business.IntegrationConnection;
using evsaRio.Jira.Contracts;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Connector;

namespace ralbeRio.JiraIntegrationConnection
{
	public class JiraServerIntegrationConnectionParams: IConnectionParams
	{
		public string URL { get; set; }
		public string Login { get; set; }
		public string Password { get; set; }
	}

	public class JiraServerIntegrationConnection: IIntegrationConnectionProvider
	{
		private readonly IJiraDataProviderFactory _jiraDataProviderFactory;

		public string IntegrationType => "JiraServer";

		public JiraServerIntegrationConnection(IScopeSupportProvider scopeSupportProvider, IJiraDataProviderFactory jiraDataProviderFactory)
		{
			_jiraDataProviderFactory = jiraDataProviderFactory;
		}

		public bool CheckConnection(IConnectionParams connectionParams)
		{
			var jiraCloudConnectionParams = connectionParams as JiraServerIntegrationConnectionParams;

			// If any of the three values is null, empty or whitespace-only, or the input is not a
			// JiraServerIntegrationConnectionParams, the method returns false without creating a
			// provider.
			if (string.IsNullOrWhiteSpace(jiraCloudConnectionParams?.URL)
				|| string.IsNullOrWhiteSpace(jiraCloudConnectionParams.Login)
				|| string.IsNullOrWhiteSpace(jiraCloudConnectionParams.Password))
			{
				return false;
			}

			var integration = new Integration
							  {
								  URL             = jiraCloudConnectionParams.URL,
								  Login           = jiraCloudConnectionParams.Login,
								  Password        = jiraCloudConnectionParams.Password,
								  IntegrationType = IntegrationType
							  };

			var jiraDataProvider = _jiraDataProviderFactory.CreateProvider(new Connect {Integration = integration});

			return jiraDataProvider.CheckConnection();
		}

		public Type GetConnectionParamType() => typeof(JiraServerIntegrationConnectionParams);
	}
}
