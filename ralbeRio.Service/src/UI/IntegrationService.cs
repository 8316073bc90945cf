/*
 * Serves integration records through request endpoints that all run inside the base class's
 * ExecuteRequest. Get reduces the stored integrations with FilterIntegrations, so each type whose
 * title begins with "jira" keeps a single record, and decrypts their passwords. It then adds the
 * integration types that have no record yet and returns one ordered list with combined counts.
 * Post, Patch and Delete map the request and hand persistence to the storage helper. Patch first
 * decrypts the stored password so the mapped entity carries plaintext.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Linq;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.UI.Integration;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Business;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Business.IntegrationConnection;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Manager;

#endregion

namespace ralbeRio.Service.UI
{
    using Integration = ZALNETIA.Common.Domain.Integration;

    public class IntegrationService : SecureRequestServiceBase
    {
        private readonly IIntegrationManager _integrationManager;
        private readonly IIntegrationTypeManager _integrationTypeManager;
        private readonly IDtoMapper _mapper;
        /// <summary>
        /// Decrypts stored passwords before they are returned by Get or used as the base for a
        /// Patch.
        /// </summary>
        private readonly IEncryptStrategy _encryptStrategy;
        private readonly IIntegrationConnectionProviderFactory _integrationConnectionProviderFactory;
        private readonly IIntegrationStorageHelper _integrationStorageHelper;

        public IntegrationService(ISecurityByRequestProvider securityByRequestProvider, ILorbevelRequestContext requestContext, INotificationSendContext notificationSendContext, IIntegrationManager integrationManager, IIntegrationTypeManager integrationTypeManager, IDtoMapper mapper, IEncryptStrategy encryptStrategy, IIntegrationConnectionProviderFactory integrationConnectionProviderFactory, IQacServiceCache qacServiceCache, IIntegrationStorageHelper integrationStorageHelper, ICachingContext cachingContext) : base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext)
        {
            _integrationManager = integrationManager;
            _integrationTypeManager = integrationTypeManager;
            _mapper = mapper;
            _encryptStrategy = encryptStrategy;
            _integrationConnectionProviderFactory = integrationConnectionProviderFactory;
            _integrationStorageHelper = integrationStorageHelper;
        }

        public CollectionResponseBase<IntegrationResponse> Get(IntegrationGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var result = new CollectionResponseBase<IntegrationResponse>();

                var integrationTypes = new List<IntegrationType>();

                // Get only Jira resources 
                var jiraIntegrationTypes = _integrationTypeManager.GetCollection().ToArray()
                    .Where(t => t.Title.ToLower().StartsWith("jira")).ToArray();

                // Only integrations of the Jira types found above are cut to one per type;
                // integrations of other types all pass through.
                var integrations = FilterIntegrations(_integrationManager.GetCollection().ToArray(),
                    jiraIntegrationTypes);

                if (integrations.Any())
                {
                    // decrypt password
                    integrations.ForEach(x => x.Password = _encryptStrategy.Decrypt(x.Password));

                    // Integration types with exist integrations
                    var typeIdsWithExistIntegrations = integrations.Select(x => x.TypeId).Distinct();

                    // Types which have no integrations
                    integrationTypes = _integrationTypeManager.GetCollection(x => !typeIdsWithExistIntegrations.Contains(x.Id)).ToList();
                }
                else
                {
                    // With no integrations at all, every type, Jira or not, is listed as an entry
                    // to be set up.
                    integrationTypes = _integrationTypeManager.GetCollection().ToList();
                }

                var integrationResponse = _mapper.MapToResponse<IntegrationResponse, ZALNETIA.Common.Domain.Integration>(integrations, null, integrations.Count());
                var integrationTypeResponse = _mapper.MapToResponse<IntegrationResponse, IntegrationType>(integrationTypes, null, integrationTypes.Count());

                var response = new List<IntegrationResponse>();
                // Integration entries are added before type entries, and the stable OrderBy below
                // keeps that relative order inside each rank.
                response.AddRange(integrationResponse.Results);
                response.AddRange(integrationTypeResponse.Results);

                // Ranks are 1 for "JiraServer…", 2 for other "Jira…" values and 3 for the rest;
                // for example, "JiraCloud" gets 2 and sorts after "JiraServer" but before any
                // non-Jira entry. The check is case-sensitive.
                result.Results = response.OrderBy(i =>
                    i.IntegrationType.StartsWith("Jira")
                        ? i.IntegrationType.StartsWith("JiraServer")
                            ? 1
                            : 2
                        : 3).ToArray();
                // Count and Total are each the sum of the two mapped sets' metadata, so they
                // describe the merged list.
                result.Metadata = new CollectionResponseMetadata
                {
                    ResultSet = new ResultSetMetadata
                    {
                        Count = integrationResponse.Metadata.ResultSet.Count + integrationTypeResponse.Metadata.ResultSet.Count,
                        Total = integrationResponse.Metadata.ResultSet.Total + integrationTypeResponse.Metadata.ResultSet.Total
                    }
                };

                return result;
            });
        }
        /// <summary>
        /// Orders by TypeId and then puts active records first, so the first record of each type
        /// group is an active one whenever that type has any. For example, a Jira type with
        /// [inactive, active] sorts to [active, inactive]; counter reads 0 then 1, so only the
        /// active record is kept.
        /// </summary>
        public static List<Integration> FilterIntegrations(Integration[] allIntegrations,
            IntegrationType[] jiraIntegrationTypes)
        {
            var integrationsToReturn = new List<Integration>();

            // Starting at Guid.Empty makes the first record open a new group, which resets counter
            // to 0.
            var currentTypeId = Guid.Empty;

            var counter = 0;

            foreach (var integration in allIntegrations
                .OrderBy(t => t.TypeId)
                .ThenByDescending(t => t.IsActive))
            {
                if (currentTypeId != integration.TypeId)
                {
                    counter = 0;
                    currentTypeId = integration.TypeId;
                }
                else
                {
                    counter++;
                }

                // We can setup a several Jira integration (Jira On Cloud and Jira On Premise and etc)
                // For each Jira type only the first integration (active ones first) is kept
                if (jiraIntegrationTypes.Any(t => t.Id == integration.TypeId))
                {
                    // counter is 0 only for the first record of each TypeId group, because the
                    // group change resets it and every later record of that type increments it.
                    if (counter == 0)
                    {
                        integrationsToReturn.Add(integration);
                    }
                }
                else
                {
                    integrationsToReturn.Add(integration);
                }
            }

            return integrationsToReturn;
        }

        public IntegrationResponse Post(IntegrationPostRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var integration = _mapper.MapFromRequest<Integration, IntegrationPostRequest>(r);

                // The storage helper does the persisting, and the response is mapped from what it
                // returns, not from the request.
                var integrationPost = this._integrationStorageHelper.Post(integration);

                return _mapper.MapToResponse<IntegrationResponse, Integration>(integrationPost);
            });
        }

        public IntegrationResponse Patch(IntegrationPatchRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                // Loads the existing record by the request's Id; the request's fields are then
                // mapped onto this loaded entity.
                var integrationTmp = _integrationManager.Get(request.Id);
                integrationTmp.Password = _encryptStrategy.Decrypt(integrationTmp.Password);
                var integration = _mapper.MapFromRequest<Integration, IntegrationPatchRequest>(r, integrationTmp);

                // URL, Login, Password and IsActive from the request are passed separately as well
                // as through the mapped entity.
                var integrationPatch = this._integrationStorageHelper.Patch(integration, request.URL, request.Login, request.Password, request.IsActive);

                return _mapper.MapToResponse<IntegrationResponse, ZALNETIA.Common.Domain.Integration>(integrationPatch);
            });
        }

        public void Delete(IntegrationDeleteRequest request)
        {
            ExecuteRequest(request, r =>
            {
                // Deletion goes through the storage helper by Id only, and nothing is returned to
                // the caller.
                _integrationStorageHelper.Delete(r.Id);
            });
        }
    }
}
