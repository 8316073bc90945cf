using System;
using System.Linq;
using ralbeRio.Service.Contracts;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using ralbeRio.Service.Entity.UI.Audit;
using evsaRio.WebHooks.DTO;

namespace ralbeRio.Service.UI
{
    /// <summary>
    /// Audit service that is consumed by the front-end.
    /// </summary>
    public class AuditService : SecureRequestServiceBase
    {
        private readonly IAuditNewManager _auditManager;
        private readonly IListManagerEntityManager _listManagerEntityManager;
        private readonly IDtoMapper _mapper;
        private readonly IUnicodeHelper _unicodeHelper;
        private readonly ISortingParamsFactory _sortingParamsFactory;
        private readonly ILorbevelRequestContext _requestContext;

        /// <summary>
        /// Instantiates new instance of AuditService
        /// </summary>
        /// <param name="securityByRequestProvider"></param>
        /// <param name="auditManager"></param>
        /// <param name="listManagerEntityManager"></param>
        /// <param name="mapper"></param>
        /// <param name="requestContext"></param>
        /// <param name="notificationSendContext"></param>
        /// <param name="unicodeHelper"></param>
        /// <param name="sortingParamsFactory"></param>
        /// <param name="qacServiceCache"></param>
        /// <param name="cachingContext"></param>
        public AuditService(ISecurityByRequestProvider securityByRequestProvider, IAuditNewManager auditManager,
            IListManagerEntityManager listManagerEntityManager, IDtoMapper mapper, ILorbevelRequestContext requestContext,
            INotificationSendContext notificationSendContext, IUnicodeHelper unicodeHelper,
            ISortingParamsFactory sortingParamsFactory, IQacServiceCache qacServiceCache, ICachingContext cachingContext)
            : base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext)
        {
            // The listManagerEntityManager field is stored but not read anywhere in this class.
            // The requestContext is kept even though the base class also receives it, because the
            // project handler writes ProjId to it directly.
            _auditManager = auditManager;
            _requestContext = requestContext;
            _mapper = mapper;
            _unicodeHelper = unicodeHelper;
            _sortingParamsFactory = sortingParamsFactory;
            _listManagerEntityManager = listManagerEntityManager;
        }

        /// <summary>
        /// Service method to return collection of DefectAudit.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponseAuditCollection Get(DefectAuditGetRequest request)
        {
            // Every handler except the project one passes no id or filter of its own. The request
            // type chooses the route and lets ExecuteRequest apply the secured-request handling
            // from the base class. The rows returned depend only on the request context, since the
            // request body is ignored.
            return ExecuteRequest(request, r => GetAudits());
        }

        /// <summary>
        /// Service method to return collection of ReleaseAudit.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponseAuditCollection Get(ReleaseAuditGetRequest request)
        {
            return ExecuteRequest(request, r => GetAudits());
        }

        /// <summary>
        /// Service method to return collection of RequirementAudit.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponseAuditCollection Get(RequirementAuditGetRequest request)
        {
            return ExecuteRequest(request, r => GetAudits());
        }

        /// <summary>
        /// Service method to return collection of TestAudit.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponseAuditCollection Get(TestAuditGetRequest request)
        {
            return ExecuteRequest(request, r => GetAudits());
        }
        
        /// <summary>
        /// Service method to return collection of TestSetAudit.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponseAuditCollection Get(TestSetAuditGetRequest request)
        {
            return ExecuteRequest(request, r => GetAudits());
        }

        /// <summary>
        /// Service method to return collection of TestConfigurationAudit.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponseAuditCollection Get(TestConfigurationAuditGetRequest request)
        {
            return ExecuteRequest(request, r => GetAudits());
        }

        /// <summary>
        /// Service method to return collection of TestScheduleAudit.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponseAuditCollection Get(TestScheduleAuditGetRequest request)
        {
            return ExecuteRequest(request, r => GetAudits());
        }

        /// <summary>
        /// Service method to return collection of TestHostAudit.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponseAuditCollection Get(TestHostAuditGetRequest request)
        {
            return ExecuteRequest(request, r => GetAudits());
        }

        /// <summary>
        /// Service method to return collection of ProjectTaskAudit.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponseAuditCollection Get(ProjectTaskAuditGetRequest request)
        {
            return ExecuteRequest(request, r => GetAudits());
        }

        /// <summary>
        /// Service method to return collection of ListAudit.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponseAuditCollection Get(ListAuditGetRequest request)
        {
            return ExecuteRequest(request, r => GetAudits());
        }

        /// <summary>
        /// Service method to return collection of ListManagerAudit.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponseAuditCollection Get(ListManagerAuditGetRequest request)
        {
            return ExecuteRequest(request, r => GetAudits());
        }

        /// <summary>
        /// Service method to return collection of WorkHourAudit.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponseAuditCollection Get(WorkHourAuditGetRequest request)
        {
            return ExecuteRequest(request, r => GetAudits());
        }

        /// <summary>
        /// Service method to return collection of ProjectAudit.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponseAuditCollection Get(ProjectAuditGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                // Only the project audit request writes its id into the shared request context
                // before loading. GetAudits takes no request, so the audit manager is assumed to
                // pick its project scope from that context. The assignment has to come before
                // GetAudits, or the query runs against whatever project the context already held.
                _requestContext.ProjId = r.Id;
                return GetAudits();
            });
        }

        /// <summary>
        /// Service method to return collection of DeptPersonAudit.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponseAuditCollection Get(DeptPersonAuditGetRequest request)
        {
            return ExecuteRequest(request, r => GetAudits());
        }

        // Gets Collection of Audits
        private ResponseAuditCollection GetAudits()
        {
            // Sorts by DateCreated with the flag set to false, so the newest entries come first,
            // which is the order the interface expects.
            var sortingParams = _sortingParamsFactory.CreateSortingParams<ZALNETIA.Common.Domain.Audit>(audit1 => audit1.DateCreated, false);
            // Passes null criteria, so every filter comes from the manager and the request
            // context. ToList loads the results once, because the same list is used both for
            // mapping and for its Count.
            var domainAudits = _auditManager.GetCollection(null, sortingParams).ToList();

            // map domain audits to response audits
            var responseCollection = _mapper.MapToResponse<AuditResponse, ZALNETIA.Common.Domain.Audit>(domainAudits, null, domainAudits.Count);

            // decode AuditResponse objects
            if (responseCollection.Results != null)
            {
                // Decode is called on each response object in turn. Any decoded text must be
                // written back into that object, since nothing here replaces or collects the
                // entries.
                foreach (var audit in responseCollection.Results)
                {
                    _unicodeHelper.Decode(audit);
                }
            }
            // A null Results becomes an empty list, so callers always receive a non-null
            // collection, even when there are no audits or the mapper returns nothing.
            return new ResponseAuditCollection
            {
                Metadata = responseCollection.Metadata,
                Results = responseCollection.Results?.ToList() ?? new AuditResponse[] { }.ToList()
            };
        }
    }
}
