/*
 * Returns the user's recently opened items of one type in the current project as a collection
 * response. Each public Get overload passes its request to the base class ExecuteRequest along
 * with a lambda. The lambda calls one of two private helpers, which read the user, project and
 * entity code from the shared request context, fetch rows from the recent item manager and decode
 * each title. The helpers then wrap the rows in an envelope whose Count and Total both equal the
 * number of rows. Only the list overload takes a value from the request body, its ListManagerId.
 */
using System;
using System.Linq;
using ralbeRio.Service.Common;
using ralbeRio.Service.Entity.UI.Recent.Defect;
using ralbeRio.Service.Entity.UI.Recent.List;
using ralbeRio.Service.Entity.UI.Recent.ProjectTask;
using ralbeRio.Service.Entity.UI.Recent.Release;
using ralbeRio.Service.Entity.UI.Recent.Requirement;
using ralbeRio.Service.Entity.UI.Recent.Test;
using ralbeRio.Service.Entity.UI.Recent.TestConfiguration;
using ralbeRio.Service.Entity.UI.Recent.TestHost;
using ralbeRio.Service.Entity.UI.Recent.TestSchedule;
using ralbeRio.Service.Entity.UI.Recent.TestSet;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.UI.Recent;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Constants;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Common;

namespace ralbeRio.Service.UI
{
    /// <summary>
    /// Serves the "recently opened" lists for each item type, with no department limit. Only the
    /// request context, unicode helper and recent item manager are used by the code shown.
    /// </summary>
    public class RecentService : SecureRequestServiceBase
    {
        private readonly IDtoMapper _mapper;
        private readonly IDefectManager _defectManager;
        private readonly IReleaseManager _releaseManager;
        private readonly IRequirementManager _requirementManager;
        private readonly ISortingParamsFactory _sortingParamsFactory;
        private readonly IPagingParamsFactory _pagingParamsFactory;
        private readonly ILorbevelRequestContext _requestContext;
        private readonly IUnicodeHelper _unicodeHelper;
        private readonly IRecentItemManager _recentItemManager;


        /// <summary>
        /// The same request context instance goes to the base constructor and into _requestContext,
        /// so the helpers read the values of the request being served.
        /// </summary>
        public RecentService(ISecurityByRequestProvider securityByRequestProvider, IDtoMapper mapper,
            IDefectManager defectManager, IReleaseManager releaseManager, IRequirementManager requirementManager,
            ISortingParamsFactory sortingParamsFactory, IPagingParamsFactory pagingParamsFactory,
            ILorbevelRequestContext requestContext, INotificationSendContext notificationSendContext,
            IUnicodeHelper unicodeHelper, IRecentItemManager recentItemManager, IQacServiceCache zalnetiaServiceCache,
            ICachingContext cachingContext)
            : base(securityByRequestProvider, requestContext, notificationSendContext, zalnetiaServiceCache, cachingContext)
        {
            _mapper = mapper;
            _defectManager = defectManager;
            _releaseManager = releaseManager;
            _requirementManager = requirementManager;
            _sortingParamsFactory = sortingParamsFactory;
            _pagingParamsFactory = pagingParamsFactory;
            _requestContext = requestContext;
            _unicodeHelper = unicodeHelper;
            _recentItemManager = recentItemManager;
        }

        private ResponseRecentItemCollection GetRecentItems()
        {
            // These reads happen when ExecuteRequest runs the lambda, not when Get is entered, so
            // they see the context as it stands at that point.
            var userId = _requestContext.UserId;
            var projectId = _requestContext.ProjId;
            // The entity code drives the manager query and also fills EntityCode in every result
            // item, so each response carries a single entity code.
            var entityCode = _requestContext.EntityCode;
            // No limit is passed here, unlike the created-items service. The number of rows
            // returned is whatever GetRecentItems yields for this user and project.
            var recentItemsCollection = _recentItemManager.GetRecentItems(entityCode, userId, projectId)
                .Select(x => new RecentItemResponse
                {
                    EntityCode = entityCode.ToString(),
                    Id = x.Id,
                    Title = _unicodeHelper.Decode(x.Title),
                }).ToList();

            // Total equals Count because no paging or sorting is applied here. For example, 4 rows
            // from the manager give Count 4 and Total 4. An empty sequence gives an empty Results
            // list with Count and Total of 0, not null.
            return new ResponseRecentItemCollection
            {
                Metadata = new CollectionResponseMetadata
                {
                    ResultSet = new ResultSetMetadata
                    {
                        Count = recentItemsCollection.Count,
                        Total = recentItemsCollection.Count
                    }
                },
                Results = recentItemsCollection
            };
        }

        /// <summary>
        /// Recent list entries are filtered by listManagerId, while EntityCode in each result still
        /// comes from the request context.
        /// </summary>
        private ResponseRecentItemCollection GetRecentLists(int listManagerId)
        {
            // The user and project come from the context, while the list id comes from the
            // request.
            var userId = _requestContext.UserId;
            var projectId = _requestContext.ProjId;
            var entityCode = _requestContext.EntityCode;
            // listManagerId is passed to the manager as received, with no range check. ToList
            // makes the query and the title decoding run once, here, rather than later during
            // serialization.
            var recentItemsCollection = _recentItemManager.GetRecentLists(listManagerId, userId, projectId)
                .Select(x => new RecentItemResponse
                {
                    EntityCode = entityCode.ToString(),
                    Id = x.Id,
                    Title = _unicodeHelper.Decode(x.Title),
                }).ToList();

            // The envelope is built exactly as in GetRecentItems, so both routes return the same
            // shape.
            return new ResponseRecentItemCollection
            {
                Metadata = new CollectionResponseMetadata
                {
                    ResultSet = new ResultSetMetadata
                    {
                        Count = recentItemsCollection.Count,
                        Total = recentItemsCollection.Count
                    }
                },
                Results = recentItemsCollection
            };
        }

        /// <summary>
        /// This overload and the eight that follow have identical bodies. The lambda ignores r, so
        /// only the request type decides which route reached this method.
        /// </summary>
        public ResponseRecentItemCollection Get(DefectRecentGetRequest request)
        {
            return ExecuteRequest(request, r => GetRecentItems());
        }

        public ResponseRecentItemCollection Get(ReleaseRecentGetRequest request)
        {
            return ExecuteRequest(request, r => GetRecentItems());
        }

        /// <summary>
        /// Requirements take the same path as defects and releases. The entity code for the route
        /// must already be in the context.
        /// </summary>
        public ResponseRecentItemCollection Get(RequirementRecentGetRequest request)
        {           
            return ExecuteRequest(request, r => GetRecentItems());
        }

        public ResponseRecentItemCollection Get(TestRecentGetRequest request)
        {
            return ExecuteRequest(request, r => GetRecentItems());            
        }

        public ResponseRecentItemCollection Get(TestSetRecentGetRequest request)
        {
            return ExecuteRequest(request, r => GetRecentItems());
        }

        public ResponseRecentItemCollection Get(TestConfigurationRecentGetRequest request)
        {
            return ExecuteRequest(request, r => GetRecentItems());            
        }

        /// <summary>
        /// Test schedules also go through GetRecentItems, with no type-specific handling.
        /// </summary>
        public ResponseRecentItemCollection Get(TestScheduleRecentGetRequest request)
        {
            return ExecuteRequest(request, r => GetRecentItems());
        }

        /// <summary>
        /// Test hosts appear only among recently opened items. The created-items service has no
        /// host endpoint.
        /// </summary>
        public ResponseRecentItemCollection Get(TestHostRecentGetRequest request)
        {
            return ExecuteRequest(request, r => GetRecentItems());
        }

        public ResponseRecentItemCollection Get(ProjectTaskRecentGetRequest request)
        {
            // Project tasks go through GetRecentItems unchanged, like the other non-list types.
            return ExecuteRequest(request, r => GetRecentItems());
        }

        /// <summary>
        /// A missing ListManagerId arrives as the int default of 0 and is passed through unchanged
        /// to GetRecentLists.
        /// </summary>
        public ResponseRecentItemCollection Get(ListRecentGetRequest request)
        {                      
            // Only the list request passes a field from the request body. The other overloads
            // ignore r.
            return ExecuteRequest(request, r => GetRecentLists(r.ListManagerId));
        }


    }
}
