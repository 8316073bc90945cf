/*
 * Serves the list of entities the integration supports and the field metadata for one of them. The
 * entity list is fixed in code. Its Ids are the strings the fields request later parses into
 * EntityCode and passes to FilterFields. A fields request runs these steps in order: parse the
 * entity name, load the project's fields with allowed values, drop identifier fields, convert the
 * fields for the entity, clear the required flag on audit fields, then map the list sorted by
 * caption.
 */
using System;
using System.Linq;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Integration.Entities;
using ralbeRio.Service.Contracts;
using ServiceStack.ServiceInterface;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Constants;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;

namespace ralbeRio.Service.Integration
{
    public class EntitiesService : SecureRequestServiceBase
    {
        private readonly IDtoMapper _mapper;
        private readonly IMetadataManager _metadataManager;
        
        public EntitiesService(ISecurityByRequestProvider securityByRequestProvider, IDtoMapper mapper, IMetadataManager metadataManager,
            ILorbevelRequestContext requestContext, INotificationSendContext notificationSendContext, IQacServiceCache qacServiceCache, ICachingContext cachingContext) 
            : base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext)
        {
            _mapper = mapper;
            _metadataManager = metadataManager;
        }

        public CollectionResponseBase<EntitiesResponse> Get(EntitiesGetRequest request)
        {
            return ExecuteRequest(request, r => new CollectionResponseBase<EntitiesResponse>()
            {
                Results = new []
                {
                    new EntitiesResponse()
                    {
                        // These Ids must match EntityCode names for the fields request to parse
                        // them. In lower case they must also match the cases in
                        // IntegrationServiceHelper.FilterFields. Name is only display text.
                        Id = "Bugs",
                        Name = "Defects"
                    },
                    new EntitiesResponse()
                    {
                        Id = "FunctionalSpecs",
                        Name = "Requirements"
                    }
                }
            });
        }

        public CollectionResponseBase<EntityFieldsResponse> Get(EntityFieldsGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var entity = request.Entity;
                var projectId = request.ProjectId;

                EntityCode entityType;
                // The TryParse result is ignored. On a name it cannot parse, entityType stays
                // default(EntityCode) and the metadata query still runs. This overload is
                // case-sensitive, while FilterFields below ignores case.
                Enum.TryParse(entity, out entityType);
                var fields = _metadataManager.GetProjectFieldsWithAllowedValues(entityType, projectId).ToList();
                // The result is reassigned because FilterFields returns a new list for known
                // entities.
                fields = IntegrationServiceHelper.FilterFields(entity, fields);
                EntityCodeUtilities.ConvertFields(entity, fields);
                IntegrationConstants.SetFieldsNotRequired(fields);
                // No paging parameters are passed, and the total is the count after filtering, so
                // every remaining field comes back in one page.
                return _mapper.MapToResponse<EntityFieldsResponse, Metadata>(fields.OrderBy(x => x.Caption), (IPagingParams)null, fields.Count);
            });
        }
    }
}
