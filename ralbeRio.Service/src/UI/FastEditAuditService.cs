/*
 * Returns the edit-audit log for eight kinds of request through one shared query. Each public Get
 * method passes its request to the base class's ExecuteRequest along with a lambda that ignores
 * the request and calls GetFastEditAudit. That query sorts entries newest first, reads the
 * manager's collection into a list and maps it to response objects. It then runs each response
 * through the Unicode helper and wraps the results in a collection response that never holds a
 * null list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.UI.FastEditAudit;

namespace ralbeRio.Service.UI
{
    /// <summary>
    /// Request handling comes from SecureRequestServiceBase: the constructor forwards the security,
    /// context, notification and caching dependencies to it, and each Get goes through its
    /// ExecuteRequest.
    /// </summary>
    public class FastEditAuditService : SecureRequestServiceBase
    {
        private readonly IDtoMapper _mapper;
        private readonly IFastEditAuditNewManager _manager;
        private readonly IUnicodeHelper _unicodeHelper;
        private readonly ISortingParamsFactory _sortingParamsFactory;
        private readonly IListManagerEntityManager _listManagerEntityManager;
        private readonly ILorbevelRequestContext _requestContext;

        public FastEditAuditService(ISecurityByRequestProvider securityByRequestProvider, IDtoMapper mapper,
            IFastEditAuditNewManager manager, IListManagerEntityManager listManagerEntityManager,
            ILorbevelRequestContext requestContext, INotificationSendContext notificationSendContext, IUnicodeHelper unicodeHelper,
            ISortingParamsFactory sortingParamsFactory, IQacServiceCache zalnetiaServiceCache, ICachingContext cachingContext)
            : base(securityByRequestProvider, requestContext, notificationSendContext, zalnetiaServiceCache, cachingContext)
        {
            _mapper = mapper;
            _manager = manager;
            _unicodeHelper = unicodeHelper;
            _sortingParamsFactory = sortingParamsFactory;
            _requestContext = requestContext;
            _listManagerEntityManager = listManagerEntityManager;
        }

        /// <summary>
        /// The eight Get overloads differ only in request type, so each one returns the same result
        /// from GetFastEditAudit.
        /// </summary>
        public ResponseFastEditAuditCollection Get(DefectFastEditAuditGetRequest request)
        {
            return ExecuteRequest(request, r => GetFastEditAudit());
        }

        public ResponseFastEditAuditCollection Get(ReleaseFastEditAuditGetRequest request)
        {
            return ExecuteRequest(request, r => GetFastEditAudit());
        }

        public ResponseFastEditAuditCollection Get(RequirementFastEditAuditGetRequest request)
        {
            return ExecuteRequest(request, r => GetFastEditAudit());
        }

        public ResponseFastEditAuditCollection Get(TestFastEditAuditGetRequest request)
        {
            return ExecuteRequest(request, r => GetFastEditAudit());
        }

        public ResponseFastEditAuditCollection Get(ProjectTaskEditAuditGetRequest request)
        {
            return ExecuteRequest(request, r => GetFastEditAudit());
        }

        public ResponseFastEditAuditCollection Get(TestSetFastEditAuditGetRequest request)
        {
            return ExecuteRequest(request, r => GetFastEditAudit());
        }

        public ResponseFastEditAuditCollection Get(TestConfigurationFastEditAuditGetRequest request)
        {
            return ExecuteRequest(request, r => GetFastEditAudit());
        }

        public ResponseFastEditAuditCollection Get(ListFastEditAuditGetRequest request)
        {
            return ExecuteRequest(request, r => GetFastEditAudit());
        }

        /// <summary>
        /// All eight request types share this one query: the request object is not read here, as the
        /// manager's filters narrow the log to the item kind and item id of the request's context.
        /// </summary>
        private ResponseFastEditAuditCollection GetFastEditAudit()
        {
            // Sorting on DateCreated descending puts the most recent audit entries first.
            var sortingParams =_sortingParamsFactory.CreateSortingParams<FastEditAudit>(a => a.DateCreated, ascending: false);

            // The first argument passed to GetCollection is null. ToList materializes the sequence
            // so that results.Count can be read without enumerating it a second time.
            var results = _manager
                .GetCollection(null, sortingParams)
                .ToList();

            // The list's own count is passed after a null argument, so if 25 rows are fetched, 25
            // is passed.
            var temp = _mapper.MapToResponse<FastEditAuditResponse, FastEditAudit>(results, null, results.Count);
         
            // The mapper's Results may be null, so the loop is guarded here.
            if (temp.Results != null)
            {
                foreach (var result in temp.Results)
                {
                    // Decode is applied to each mapped response object, and any return value is
                    // discarded.
                    _unicodeHelper.Decode(result);
                }
            }

            // Builds the concrete response type declared by the Get methods and reuses the
            // mapper's Metadata. If Results is null, an empty list is substituted so callers
            // always receive a list.
            return new ResponseFastEditAuditCollection
            {
                Metadata = temp.Metadata,
                Results = temp.Results?.ToList() ?? new List<FastEditAuditResponse>()
            };
        }
    }
}
