/*
 * Lists the users of one Jira integration. It loads the stored integration record by the request
 * id, asks the provider factory for a provider bound to that record, and fetches that provider's
 * users. Each user is projected into an id, name and email entry, and the entries are returned
 * sorted by display name. The work runs inside the base class's ExecuteRequest.
 */
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Integration.Instances.ById.Users;
using ZALNETIA.Common;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using evsaRio.Jira.Contracts;
using System.Linq;

namespace ralbeRio.Service.Integration
{
    /// <summary>
    /// Service for fetching users from Jira.
    /// </summary>
    public class JiraUserService : SecureRequestServiceBase
    {
        /// <summary>
        /// Creates a Jira data provider for a given integration record. Each request gets a fresh
        /// provider from here.
        /// </summary>
        private readonly IJiraDataProviderFactory _jiraDataProviderFactory;
        /// <summary>
        /// Looks up a stored integration by its id.
        /// </summary>
        private readonly IIntegrationStorageHelper _integrationStorageHelper;
        private readonly IEncryptStrategy _encryptStrategy;

        /// <summary>
        /// Initializes a new instance of the <see cref="JiraUserService"/> class.
        /// </summary>
        /// <param name="securityByRequestProvider">Security by request provider.</param>
        /// <param name="jiraDataProviderFactory">Jira data provider factory.</param>
        /// <param name="encryptStrategy">Encrypt strategy.</param>
        public JiraUserService(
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
            // Of the injected dependencies, only the encrypt strategy is passed through
            // CheckNullDependency.
            _encryptStrategy = encryptStrategy.CheckNullDependency();
        }

        /// <summary>
        /// Handle GET method for request type: <see cref="InstanceByIdUsersGetRequest"/>
        /// </summary>
        /// <param name="request">The request to be performed.</param>
        /// <returns>Response for request <see cref="InstanceByIdUsersGetRequest"/>.</returns>
        public CollectionResponseBase<InstanceByIdUsersGetResponse> Get(InstanceByIdUsersGetRequest request)
        {
            return this.ExecuteRequest(request, r =>
            {
                var integrationId = r.Id;
                // The integration must be loaded first, because the provider is created from this
                // record.
                var integration = _integrationStorageHelper.Get(integrationId);

                // GetUsers runs here. The Select projection is deferred until ToArray below. The
                // response Id is the Jira user's Key, and Name is its display name.
                var usersCollectionResponse = _jiraDataProviderFactory.CreateProvider(integration).GetUsers()
                      .Select(x => new InstanceByIdUsersGetResponse
                      {
                          Id = x.Key,
                          Name = x.DisplayName,
                          Email = x.EmailAddress
                      });

                // The response sets only Results. OrderBy is stable, so users with the same
                // display name keep the order GetUsers returned them in.
                return new CollectionResponseBase<InstanceByIdUsersGetResponse>
                {
                    Results = usersCollectionResponse.OrderBy(x => x.Name).ToArray()
                };
            });
        }
    }
}
