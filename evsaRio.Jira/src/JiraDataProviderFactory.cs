/*
 * Chooses and prepares a Jira data provider from an integration's type string. The lower-cased
 * values "jira cloud" and "jiracloud" select the REST provider, and any other value, including
 * unknown types, selects the plugin provider. Both overloads resolve the provider from the scope
 * support provider and fail with a generic Exception if resolution yields null. They then attach
 * the context: the Connect overload sets Connect, and the Integration overload sets Integration.
 */
using evsaRio.Jira.Contracts;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Connector;
using System;

namespace evsaRio.Jira
{
    public class JiraDataProviderFactory : IJiraDataProviderFactory
    {

        private readonly IScopeSupportProvider _scopeSupportProvider;
        private readonly ILogger _logger;

        public JiraDataProviderFactory(IScopeSupportProvider scopeSupportProvider, ILogManager logManager)
        {
            _scopeSupportProvider = scopeSupportProvider;
            _logger = logManager.GetLogger("DataProviderFactory");
        }

        /// <summary>
        /// The Connect's own Integration decides the type; a null connect throws
        /// NullReferenceException at the first log call, because connect.Id is read for its
        /// argument.
        /// </summary>
        public IJiraDataProvider CreateProvider(Connect connect)
        {
            _logger.Debug("Create Provider for Connect {0}",connect.Id);
            var integration = connect.Integration;
            _logger.Debug("instance type is {0}", integration.IntegrationType);
            IJiraDataProvider provider;
            // Both "jiracloud" and "jira cloud" are matched here, as in the Integration overload.
            // A null IntegrationType throws NullReferenceException before any provider is
            // resolved.
            var integrationType = integration.IntegrationType.ToLower();
            if (integrationType == "jira cloud" || integrationType == "jiracloud")
            {
                var restProvider = _scopeSupportProvider.GetInstance<IJiraRestDataProvider>();
                provider = restProvider;
            }
            else
            {
                // Fallback branch: for example "JIRA Server" lowers to "jira server", matches
                // neither cloud value and gets the plugin provider.
                var pluginProvider = _scopeSupportProvider.GetInstance<IJiraPluginDataProvider>();
                provider = pluginProvider;
            }
            
            if (provider == null)
            {
                _logger.Fatal("Could not create data provider for instance type {0}", integration.IntegrationType.ToLower());
                throw new Exception("Failed to create a data provider.");                
            }
            // Only Connect is set here; this overload does not assign the provider's Integration.
            provider.Connect = connect;
            return provider;
        }

        /// <summary>
        /// Same selection as the Connect overload, but the Integration itself is attached instead
        /// of a Connect.
        /// </summary>
        public IJiraDataProvider CreateProvider(ZALNETIA.Common.Domain.Integration instance)
        {
            _logger.Debug("Create Provider for Instance {0}", instance.Id);
            _logger.Debug("instance type is {0}", instance.IntegrationType);
            var instanceType = instance.IntegrationType.ToLower();
            IJiraDataProvider provider;
            if (instanceType== "jira cloud" || instanceType == "jiracloud")
            {
                var restProvider = _scopeSupportProvider.GetInstance<IJiraRestDataProvider>();
                provider = restProvider;
            }
            else
            {
                var pluginProvider = _scopeSupportProvider.GetInstance<IJiraPluginDataProvider>();
                provider = pluginProvider;
            }

            if (provider == null)
            {
                _logger.Fatal("Could not create data provider for instance type {0}", instance.IntegrationType.ToLower());
                throw new Exception("Failed to create a data provider.");
            }
            provider.Integration = instance;
            return provider;
        }
    }
}
