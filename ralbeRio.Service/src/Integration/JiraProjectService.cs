/*
 * Lists the projects of a stored Jira integration for an authenticated caller. Get loads the
 * integration by id, builds a Jira data provider for it, fetches projects, and maps each one to a
 * response whose Id is the project key and whose Name is the project name.
 */
using System.Linq;
using System.Security.Cryptography;
using evsaRio.Jira.Contracts;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.Common;
using ServiceStack.ServiceHost;
using ServiceStack.ServiceInterface;
using ralbeRio.Service.Entity.Integration.Instances.ById.Projects;

namespace ralbeRio.Service.Integration
{
    [Authenticate]
    public class JiraProjectService : SecureRequestServiceBase
    {
        private readonly IJiraDataProviderFactory _jiraDataProviderFactory;

        private readonly IIntegrationStorageHelper _integrationStorageHelper;

        private readonly IEncryptStrategy _encryptStrategy;

        public JiraProjectService(ISecurityByRequestProvider securityByRequestProvider
            , IJiraDataProviderFactory jiraDataProviderFactory
            , IIntegrationStorageHelper integrationStorageHelper, IEncryptStrategy encryptStrategy, ILorbevelRequestContext requestContext, INotificationSendContext notificationSendContext, IQacServiceCache qacServiceCache, ICachingContext cachingContext) : base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext)
        {
            _jiraDataProviderFactory = jiraDataProviderFactory;
            _integrationStorageHelper = integrationStorageHelper;
            _encryptStrategy = encryptStrategy.CheckNullDependency();
        }


        /// <summary>
        /// Errors from the lookup or from Jira are not caught here, unlike the connection-state
        /// check, so they reach ExecuteRequest as exceptions.
        /// </summary>
        public CollectionResponseBase<InstancesByIdProjectsGetResponse> Get(InstancesByIdProjectsGetRequest request) => ExecuteRequest(request, r =>
        {
            var instanceId = r.Id;
            var instance = _integrationStorageHelper.Get(instanceId);
            // Passes false where the connection test passes true; only the returned projects are
            // used here.
            var projects = _jiraDataProviderFactory.CreateProvider(instance).GetProjects(false);

            return new CollectionResponseBase<InstancesByIdProjectsGetResponse>
            {
                Results = projects.Select(x => new InstancesByIdProjectsGetResponse
                {
                    Id = x.Key,
                    Name = x.Name,
                }).ToArray(),
            };
        });
    }
}
