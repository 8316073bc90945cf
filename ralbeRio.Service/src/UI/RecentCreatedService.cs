/*
 * Returns the current user's recently created items for the current project as a collection
 * response. Each public Get overload takes its own request type and runs through the base class's
 * ExecuteRequest, then calls one of two private builders. Only the list request passes a value
 * from its request body, its ListManagerId. Both builders read the user, project, entity code and
 * department from the shared request context. They look up a department limit through the
 * preference manager, fetch rows from the recent item manager and map each row to a
 * RecentItemResponse with a decoded title.
 */
using System;
using System.Linq;
using ralbeRio.Service.Common;
using ralbeRio.Service.Entity.UI.RecentCreated.Defect;
using ralbeRio.Service.Entity.UI.RecentCreated.List;
using ralbeRio.Service.Entity.UI.RecentCreated.ProjectTask;
using ralbeRio.Service.Entity.UI.RecentCreated.Release;
using ralbeRio.Service.Entity.UI.RecentCreated.Requirement;
using ralbeRio.Service.Entity.UI.RecentCreated.Test;
using ralbeRio.Service.Entity.UI.RecentCreated.TestConfiguration;
using ralbeRio.Service.Entity.UI.RecentCreated.TestSchedule;
using ralbeRio.Service.Entity.UI.RecentCreated.TestSet;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.UI.Recent;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Constants;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Business;

namespace ralbeRio.Service.UI
{
    public class RecentCreatedService : SecureRequestServiceBase
    {
        /// <summary>
        /// Kept as well as being passed to the base constructor, because the builders read user,
        /// project, entity and department values from it on every call.
        /// </summary>
        private readonly ILorbevelRequestContext _requestContext;
        private readonly IUnicodeHelper _unicodeHelper;
        private readonly IRecentItemManager _recentItemManager;
        private readonly IPreferenceManager _preferenceManager;

        public RecentCreatedService(ISecurityByRequestProvider securityByRequestProvider,
            ILorbevelRequestContext requestContext, INotificationSendContext notificationSendContext,
            IUnicodeHelper unicodeHelper, IRecentItemManager recentItemManager, IQacServiceCache zalnetiaServiceCache,
            ICachingContext cachingContext, IPreferenceManager preferenceManager)
            : base(securityByRequestProvider, requestContext, notificationSendContext, zalnetiaServiceCache, cachingContext)
        {
            _requestContext = requestContext;
            _unicodeHelper = unicodeHelper;
            _recentItemManager = recentItemManager;
            _preferenceManager = preferenceManager;
        }

        /// <summary>
        /// Builds the response for any entity type other than lists. The entity comes from the
        /// request context, not from the request type that was called, so the context must already
        /// hold the matching EntityCode.
        /// </summary>
        private ResponseRecentItemCollection GetRecentCreatedItems()
        {
            var userId = _requestContext.UserId;
            var projectId = _requestContext.ProjId;
            var entityCode = _requestContext.EntityCode;
            var deptId = _requestContext.DeptId;

            // The limit is looked up by department, so every user in one department gets the same
            // cap.
            var recentItemsLimit = _preferenceManager.GetRecentCreatedItemsLimit(deptId);
            // ToList runs the query once, so Count below reflects the mapped rows and the manager
            // is not called again.
            var recentItemsCollection = _recentItemManager.GetRecentCreatedItems(entityCode, userId, projectId, recentItemsLimit)
                .Select(x => new RecentItemResponse
                {
                    EntityCode = entityCode.ToString(),
                    Id = x.Id,
                    Title = _unicodeHelper.Decode(x.Title),
                }).ToList();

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
        /// Mirrors GetRecentCreatedItems but queries by list manager instead of entity code.
        /// EntityCode on each row still comes from the request context.
        /// </summary>
        private ResponseRecentItemCollection GetRecentCreatedLists(int listManagerId)
        {
            var userId = _requestContext.UserId;
            var projectId = _requestContext.ProjId;
            var entityCode = _requestContext.EntityCode;
            var deptId = _requestContext.DeptId;

            var recentItemsLimit = _preferenceManager.GetRecentCreatedItemsLimit(deptId);
            var recentItemsCollection = _recentItemManager
                .GetRecentCreatedLists(listManagerId, userId, projectId, recentItemsLimit)
                .Select(x => new RecentItemResponse
                {
                    EntityCode = entityCode.ToString(),
                    Id = x.Id,
                    Title = _unicodeHelper.Decode(x.Title),
                }).ToList();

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

        public ResponseRecentItemCollection Get(DefectRecentCreatedGetRequest request)
        {
            // The lambda ignores its request argument, because GetRecentCreatedItems reads
            // everything it needs from the request context. The same pattern repeats in the other
            // non-list overloads.
            return ExecuteRequest(request, r => GetRecentCreatedItems());
        }

        public ResponseRecentItemCollection Get(ReleaseRecentCreatedGetRequest request)
        {
            return ExecuteRequest(request, r => GetRecentCreatedItems());
        }

        public ResponseRecentItemCollection Get(IterationRecentCreatedGetRequest request)
        {
            return ExecuteRequest(request, r => GetRecentCreatedItems());
        }

        public ResponseRecentItemCollection Get(BuildRecentCreatedGetRequest request)
        {
            return ExecuteRequest(request, r => GetRecentCreatedItems());
        }

        public ResponseRecentItemCollection Get(RequirementRecentCreatedGetRequest request)
        {
            return ExecuteRequest(request, r => GetRecentCreatedItems());
        }

        public ResponseRecentItemCollection Get(TestRecentCreatedGetRequest request)
        {
            return ExecuteRequest(request, r => GetRecentCreatedItems());
        }

        public ResponseRecentItemCollection Get(TestSetRecentCreatedGetRequest request)
        {
            return ExecuteRequest(request, r => GetRecentCreatedItems());
        }

        public ResponseRecentItemCollection Get(TestConfigurationRecentCreatedGetRequest request)
        {
            return ExecuteRequest(request, r => GetRecentCreatedItems());
        }

        public ResponseRecentItemCollection Get(TestScheduleRecentCreatedGetRequest request)
        {
            return ExecuteRequest(request, r => GetRecentCreatedItems());
        }

        public ResponseRecentItemCollection Get(ProjectTaskRecentCreatedGetRequest request)
        {
            return ExecuteRequest(request, r => GetRecentCreatedItems());
        }

        /// <summary>
        /// Lists need the extra ListManagerId, so this is the only overload that reads from its
        /// request object.
        /// </summary>
        public ResponseRecentItemCollection Get(ListRecentCreatedGetRequest request)
        {
            // Uses r, the request passed back by ExecuteRequest, rather than the captured request
            // variable.
            return ExecuteRequest(request, r => GetRecentCreatedLists(r.ListManagerId));
        }

    }
}
