/*
 * Answers a request for the supported integration types with a fixed list of two entries, each a
 * display name and a logo address, built in code and not read from storage, caches or the request.
 * The list is built inside ExecuteRequest from the secure base class, so that wrapper runs around
 * it as it does for the other endpoints.
 */
using ralbeRio.Service.Contracts;
using ZALNETIA.Common.Contracts;
using Service = ServiceStack;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ServiceStack.CacheAccess;
using ZALNETIA.Common.Domain;
using ralbeRio.Service.Entity.UI.Project;
using ZALNETIA.Core.Contracts.Manager;
using System.Web;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Integration.Types;

namespace ralbeRio.Service.Integration
{
    public class TypesService : SecureRequestServiceBase
    {
        /// <summary>
        /// Only forwards its dependencies to the base class; this service keeps no state of its
        /// own.
        /// </summary>
        public TypesService(
            ISecurityByRequestProvider securityByRequestProvider,
            ILorbevelRequestContext requestContext,
            INotificationSendContext notificationSendContext,
            IQacServiceCache qacServiceCache, 
            ICachingContext cachingContext ) 
            : base( securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext) 
        {
        }

        public CollectionResponseBase<TypesResponse> Get(TypesGetRequest request)
        {
            // The lambda never reads r, so every call returns the same two entries regardless of
            // the request's contents.
            return this.ExecuteRequest(request, r =>
            {
                var response = new CollectionResponseBase<TypesResponse>();
                // Both entries share one logo address and differ only in name; supporting another
                // type means adding an element to this array.
                response.Results = new[]
                {
                    new TypesResponse
                    {
                        Name = "JIRA",
                        Logo = "https://jira.atlassian.com/images/atlassian-jira-logo-large.png"
                    },
                    new TypesResponse
                    {
                        Name = "JIRA Cloud",
                        Logo = "https://jira.atlassian.com/images/atlassian-jira-logo-large.png"
                    }

                };
                

                return response;
            });
        }
    }
}
