/*
 * Exposes three field-mapping checks as service operations, each run through the base class's
 * ExecuteRequest wrapper and delegated to the injected IFieldMappingChecker. The two Put overloads
 * check the fields and lookups of a single mapping between an external and an internal project and
 * entity. One passes only the ids; the other also passes the request's field mapping. Get checks
 * every mapping of an instance in one call. Each operation turns the checker's output into a
 * response with an error flag, but the two Put overloads and Get derive that flag by different
 * rules.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.Integration.Instances.ById.FieldMapping;
using System.Linq;

namespace ralbeRio.Service.Integration
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE0051:Remove unused private members", Justification = "<Pending>")]
    public class CheckFieldMappingService
        : SecureRequestServiceBase
    {
        readonly IConnectManager _connectManager;
        readonly IFieldMappingChecker _fieldMappingChecker;

        public CheckFieldMappingService(
            ISecurityByRequestProvider securityByRequestProvider,
            IConnectManager connectManager,
            IFieldMappingChecker fieldMappingChecker,
            ILorbevelRequestContext requestContext,
            INotificationSendContext notificationSendContext, IQacServiceCache qacServiceCache, ICachingContext cachingContext)
            :
                base(
                    securityByRequestProvider,
                    requestContext,
                    notificationSendContext,
                    qacServiceCache, cachingContext
                    )
        {
            _connectManager = connectManager;
            _fieldMappingChecker = fieldMappingChecker;
        }

        /// <summary>
        /// Used when adding new mapping when the external entity is new.
        /// </summary>
        public InstancesByIdCheckFieldMappingResponse Put(InstancesByIdCheckExistingFieldMappingPutRequest request)
        {
            return
                ExecuteRequest(request, r =>
                {
                    // Calls the five-argument overload with the instance id and the external and
                    // internal project and entity ids, with no field mapping supplied.
                    var result =
                        _fieldMappingChecker.CheckFieldsAndLookups(
                            r.Id,
                              r.ExternalProjectId,
                              r.ExternalEntityId,
                              r.InternalProjectId,
                              r.InternalEntityId
                            );

                    // A null result is the only success case: any non-null result, even an empty
                    // collection, sets HasErrors to true and is returned unchanged as Errors.
                    return
                        new InstancesByIdCheckFieldMappingResponse
                        {
                            HasErrors = result != null,
                            Errors = result
                        };
                });
        }

        /// <summary>
        /// Used when adding 1) mapping when the external entity is new, or 2) adding field to existing mapping
        /// </summary>
        public InstancesByIdCheckFieldMappingResponse Put(InstancesByIdCheckUpdatedFieldMappingPutRequest request)
        {
            return
                ExecuteRequest(request, r =>
                {
                    // Same check as the other Put, but the request's FieldMapping is passed as a
                    // sixth argument, so the mapping being added or extended reaches the checker
                    // along with the ids.
                    var result =
                        _fieldMappingChecker.CheckFieldsAndLookups(
                            r.Id,
                            r.ExternalProjectId,
                            r.ExternalEntityId,
                            r.InternalProjectId,
                            r.InternalEntityId,
                            r.FieldMapping
                            );

                    // Same rule as above: HasErrors is true whenever the checker returns anything
                    // other than null.
                    return
                        new InstancesByIdCheckFieldMappingResponse
                        {
                            HasErrors = result != null,
                            Errors = result
                        };
                });
        }

        public InstancesByIdCheckAllFieldMappingsResponse Get(InstancesByIdCheckAllFieldMappingsGetRequest request)
        {
            return
                ExecuteRequest(request, r =>
                {
                    // The result is enumerated with Any below, so a null result here would throw
                    // instead of producing a response.
                    var result = _fieldMappingChecker.CheckAllMapings(r.Id);
                    // Unlike the Put responses, HasErrors here comes from the entries' own flags.
                    // It is true if at least one entry reports errors and false for an empty
                    // report, and the whole report is returned either way.
                    return
                        new InstancesByIdCheckAllFieldMappingsResponse
                        {
                            HasErrors = result.Any(x => x.HasErrors),
                            Report = result
                        };
                });
        }
    }
}
