/*
 * Bulk operations service for test sets, with real delete, update and copy request types and empty
 * No* subclasses for copy-to-project and move-to-project. The manager is kept in a typed field and
 * decides which ids can be deleted. An update request passes through a Post overload that renames
 * one rule field before handing the request to the base Post.
 */
using System.Linq;
using ralbeRio.Service.Contracts;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using System;
using ralbeRio.Service.BulkOperations.NoRequest;
using ralbeRio.Service.Entity.BulkOperations.Response;
using ralbeRio.Service.Entity.BulkOperations.TestSet;

namespace ralbeRio.Service.BulkOperations
{
    public class NoCopyToProjectTestSetRequest : NoCopyToProjectRequest<TestSet> { }
    public class NoMoveToProjectTestSetRequest : NoMoveToProjectRequest<TestSet> { }
    public class TestSetBulkOperationsService : CommonBulkOperationsService<
        TestSet,
        ITestSetManager,
        TestSetBulkDeleteRequest,
        TestSetBulkUpdateRequest,
        TestSetBulkCopyRequest,
        NoCopyToProjectTestSetRequest,
        NoMoveToProjectTestSetRequest>
    {
        private readonly ITestSetManager _testSetManager;

        public TestSetBulkOperationsService(
            ISecurityByRequestProvider securityByRequestProvider,
            ILorbevelRequestContext requestContext,
            INotificationSendContext notificationSendContext,
            IQacServiceCache qacServiceCache,
            ICachingContext cachingContext,
            ITestSetManager manager,
            IDtoMapper mapper,
            IUnicodeConverter unicodeConverter,
            ISecurityProvider securityProvider,
            IDtoCustomFieldsCorrector customFieldsCorrector,
            IFolderManager folderManager) : base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext, manager, mapper, unicodeConverter, securityProvider, customFieldsCorrector, folderManager)
        {
            _testSetManager = manager;
        }

        /// <summary>
        /// The override passes the id array to the manager and returns its result as is.
        /// </summary>
        public override int[] FindEntitiesThatCanBeDeleted(int[] entityIds)
        {
            return _testSetManager.FindEntitiesThatCanBeDeleted(entityIds);
        }

        /// <summary>
        /// It has no override modifier, so calls made through a base-class reference do not reach
        /// it.
        /// </summary>
        public BulkOperationsResponse Post(TestSetBulkUpdateRequest request)
        {
            // Only the first rule whose Field matches "defaulthostid" under a culture-aware,
            // case-insensitive comparison is found. A null Rules list or a null rule is skipped
            // through the ?. operators, and any later matching rules are left unchanged.
            var rule = request.Rules?.FirstOrDefault(f => string.Equals(f?.Field, "defaulthostid", StringComparison.CurrentCultureIgnoreCase));
            if (rule != null)
            {
                // The rule is renamed in place, so the caller's request object is changed as well;
                // for example, a Field of "DefaultHostID" becomes "HostId".
                rule.Field = "HostId";
            }

            // The base Post then runs the update with the rewritten rule.
            return base.Post(request);
        }
    }
}
