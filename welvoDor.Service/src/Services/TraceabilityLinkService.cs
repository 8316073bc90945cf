/*
 * Exposes add, delete, load and criteria-based load operations for traceability links. Each
 * handler translates between request DTOs and LinkedItem domain objects through the mapper and
 * hands the work to the linked-item manager. Every handler runs inside the base class's
 * ExecuteRequest, given its operation name and a lambda that receives the request. Each lambda
 * brackets its work with a Profiler whose Finish sits in a finally block, so a timing record is
 * written even when the manager throws.
 */
using System.Collections.Generic;
using System.Linq;
using welvoDor.Host.Security.Interfaces;
using welvoDor.Service.Contracts;
using welvoDor.Service.Entity.Common.DataObjects;
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using welvoDor.Service.Entity.DTO.TraceabilityLink;
using welvoDor.Service.Profiler;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Exceptions;
using ZALNETIA.Core.Contracts.Manager;
using DataObjects = welvoDor.Service.Entity.DataObjects;

namespace welvoDor.Service.Services
{
    public class TraceabilityLinkService : SecureRequestServiceBase
    {
        private readonly IPerfLogsManager _perfLogsManager;
        private readonly IContextProvider _contextProvider;
        private readonly ILinkedItemManager _linkedItemManager;
        private readonly IDtoMapper _mapper;
        private readonly IServiceHelper _serviceHelper;

        public TraceabilityLinkService(IBasicAuthenticator basicAuthenticator, IContextProvider contextProvider,
            IPerfLogsManager perfLogsManager, ILinkedItemManager linkedItemManager, IDtoMapper mapper, IServiceHelper serviceHelper)
            : base(basicAuthenticator, contextProvider)
        {
            _perfLogsManager = perfLogsManager;
            // This copy is kept alongside the one passed to the base class; only the load handler
            // uses it, to set the entity context.
            _contextProvider = contextProvider;
            _linkedItemManager = linkedItemManager;
            _mapper = mapper;
            _serviceHelper = serviceHelper;
        }

        public TraceabilityLinks_AddResponse Any(TraceabilityLinks_Add request)
        {
            string s = "TraceabilityLinks_Add";
            return ExecuteRequest(request, s, r =>
            {
                Profiler.Profiler profiler = new Profiler.Profiler("Service.TraceabilityLinks_Add", r.AuthenticationData, _perfLogsManager);
                profiler.Start();
                try
                {
                    // The DTO is mapped together with the caller's project id, and the id of the
                    // stored item is returned.
                    LinkedItem linkedItem = _mapper.MapFromSoapObject<DataObjects.TraceabilityLink, LinkedItem>(r.TraceabilityLink, r.AuthenticationData.ProjId);
                    linkedItem = _linkedItemManager.Add(linkedItem);
                    return new TraceabilityLinks_AddResponse { Result = linkedItem.Id };
                }
                finally
                {
                    profiler.Finish();
                }
            });
        }

        public TraceabilityLinks_DeleteResponse Any(TraceabilityLinks_Delete request)
        {
            string s = "TraceabilityLinks_Delete";
            return ExecuteRequest(request, s, r =>
            {
                Profiler.Profiler profiler = new Profiler.Profiler("Service.TraceabilityLinks_Delete", r.AuthenticationData, _perfLogsManager);
                profiler.Start();
                try
                {
                    // Remove takes a list, so the single link id is wrapped in a one-element list.
                    _linkedItemManager.Remove(new List<int> { r.TraceabilityLink.LinkId});
                }
                finally
                {
                    profiler.Finish();
                }
                // The response is built after finally has logged the timing, and it carries no
                // data.
                return new TraceabilityLinks_DeleteResponse();
            });
        }

        public TraceabilityLinks_LoadResponse Any(TraceabilityLinks_Load request)
        {
            string s = "TraceabilityLinks_Load";
            return ExecuteRequest(request, s, r =>
            {
                Profiler.Profiler profiler = new Profiler.Profiler("Service.TraceabilityLinks_Load", r.AuthenticationData, _perfLogsManager);
                profiler.Start();
                try
                {
                    // A non-positive FKId or a blank entity code yields an empty response rather
                    // than an error.
                    if (r.FKId <= 0 || string.IsNullOrWhiteSpace(r.EntityCode))
                    {
                        return new TraceabilityLinks_LoadResponse();
                    }

                    // The code text is normalised first; an unrecognised code maps to
                    // EntityCode.None and also yields an empty response.
                    string entityCodeStr = EntityCodeUtilities.PrepareEntityCode(r.EntityCode);
                    EntityCode entityCode = EntityCodeUtilities.ToEntityCode(entityCodeStr);
                    if (entityCode == EntityCode.None)
                    {
                        return new TraceabilityLinks_LoadResponse();
                    }
                    // GetCollection below takes no arguments, so the entity and id set here are
                    // the only selection this method supplies, and this call must come before it.
                    _contextProvider.SetEntityInfo(entityCode, r.FKId);

                    List<LinkedItem> linkedItems = _linkedItemManager.GetCollection().ToList();
                    List<DataObjects.TraceabilityLink> traceabilityLinks = _mapper.MapToSoapObject<LinkedItem, DataObjects.TraceabilityLink>(linkedItems).ToList();
                    return new TraceabilityLinks_LoadResponse { Result = traceabilityLinks };
                }
                finally
                {
                    profiler.Finish();
                }
            });
        }

        public TraceabilityLinks_LoadByCriteriaResponse Any(TraceabilityLinks_LoadByCriteria request)
        {
            string s = "TraceabilityLinks_LoadByCriteria";
            return ExecuteRequest(request, s, r =>
            {
                Profiler.Profiler profiler = new Profiler.Profiler("Service.TraceabilityLinks_LoadByCriteria", r.AuthenticationData, _perfLogsManager);
                profiler.Start();
                try
                {
                    // Criteria handling, loading and mapping are all delegated to the service
                    // helper, which receives the whole request and the manager.
                    List<DataObjects.TraceabilityLink> traceabilityLinks = _serviceHelper.LoadByCriteriaOperation<DataObjects.TraceabilityLink, LinkedItem>(r, _linkedItemManager);
                    return new TraceabilityLinks_LoadByCriteriaResponse { Result = traceabilityLinks };
                }
                finally
                {
                    profiler.Finish();
                }
            });
        }
    }
}
