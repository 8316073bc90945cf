using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity;
using ralbeRio.Service.Entity.Integration.PluginVersion;
using ZALNETIA.Common;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using evsaRio.Jira.Contracts;
using System;
using System.Linq;

namespace ralbeRio.Service.Integration
{
    /// <summary>
    /// Service for fetching the plugin version from Jira.
    /// </summary>
    public class PluginVersionService : SecureRequestServiceBase
    {
        private readonly IJiraDataProviderFactory _jiraDataProviderFactory;
        private readonly IIntegrationStorageHelper _integrationStorageHelper;
        private readonly IEncryptStrategy _encryptStrategy;

        /// <summary>
        /// Initializes a new instance of the <see cref="PluginVersionService"/> class.
        /// </summary>
        /// <param name="securityByRequestProvider">Security by request provider.</param>
        /// <param name="jiraDataProviderFactory">Jira data provider factory.</param>
        /// <param name="encryptStrategy">Encrypt strategy.</param>
        public PluginVersionService(
            ISecurityByRequestProvider securityByRequestProvider,
            IJiraDataProviderFactory jiraDataProviderFactory,
            IIntegrationStorageHelper integrationStorageHelper,
            IEncryptStrategy encryptStrategy,
            ZALNETIA.Common.Contracts.ILorbevelRequestContext requestContext,
            INotificationSendContext notificationSendContext,
            IQacServiceCache qacServiceCache,
            ICachingContext cachingContext) : base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext)
        {
            _jiraDataProviderFactory = jiraDataProviderFactory;
            _integrationStorageHelper = integrationStorageHelper;
            // Only the encrypt strategy is checked for null at construction; the factory and
            // storage helper are stored as given.
            _encryptStrategy = encryptStrategy.CheckNullDependency();
        }

        /// <summary>
        /// Handle GET method for request type: <see cref="PluginVersionRequest"/>
        /// </summary>
        /// <param name="request">The request to be performed.</param>
        /// <returns>Response for request <see cref="PluginVersionRequest"/>.</returns>
        public PluginVersionResponse Get(PluginVersionRequest request)
        {
            return this.ExecuteRequest(request, r =>
            {
                var integrationId = r.Id;
                // The integration is looked up by the route Id and used to build a provider for
                // that tracker instance.
                var integration = _integrationStorageHelper.Get(integrationId);

                // The provider is asked for the installed plugin version; only its Version value
                // goes into the response.
                var version = _jiraDataProviderFactory.CreateProvider(integration).GetPluginVersion();

                return new PluginVersionResponse
                {
                    Version = version.Version
                };
            });
        }
    }
}
