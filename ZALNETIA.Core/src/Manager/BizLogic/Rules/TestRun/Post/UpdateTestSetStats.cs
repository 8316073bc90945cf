/*
 * Recomputes test set statistics after test runs change, for single saves and bulk saves. The test
 * set repository does the recompute, then the current project's cached test sets are invalidated
 * and an "Update" notification is sent for that set. The set id comes from the new entity when it
 * is positive, else from the old one, so deleted runs also refresh their set. Cache invalidation
 * and the notification both use the request context's project id, and the notification carries the
 * send context's sender token.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;

using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.TestRun.Post
{
    using Common = ZALNETIA.Common;

    public class UpdateTestSetStats : IBizPostRule<Common.Domain.TestRun>, IBizPostBulkRule<Common.Domain.TestRun>
    {
        private readonly ITestSetRepository _testSetRepository;
        private readonly IQacRepositoryCache _repositoryCache;
        private readonly INotificationSender _notificationSender;
        private readonly ILorbevelRequestContext _requestContext;
        private readonly INotificationSendContext _notificationSendContext;

        public UpdateTestSetStats(ITestSetRepository testSetRepository, IQacRepositoryCache repositoryCache,
                     INotificationSender notificationSender, ILorbevelRequestContext requestContext,
                    INotificationSendContext notificationSendContext)
        {
            _testSetRepository = testSetRepository;
            _repositoryCache = repositoryCache;
            _notificationSender = notificationSender;
            _requestContext = requestContext;
            _notificationSendContext = notificationSendContext;
        }

        public void Process(Common.Domain.TestRun newEntity, Common.Domain.TestRun oldEntity)
        {
            // Zero means there is no set to update. If both versions have an id of zero or below,
            // the repository is not called.
            var testSetId = 0;

            if (newEntity != null && newEntity.TestSetId > 0)
            {
                testSetId = newEntity.TestSetId;
            }
            else if (oldEntity != null && oldEntity.TestSetId > 0)
            {
                testSetId = oldEntity.TestSetId;
            }

            if (testSetId != 0)
            {
                _testSetRepository.UpdateTestSetStats(testSetId);
                InvalidateCache(testSetId);
            }
        }
        
        public void Process(List<Common.Domain.TestRun> newEntities, List<Common.Domain.TestRun> oldEntities)
        {
            // The old list is used only when the new list is null or empty, as on a bulk delete.
            // The two lists are never merged.
            if (newEntities != null && newEntities.Any())
            {
                // Each run triggers its own recompute. For example, three runs in set 5 update set
                // 5 three times and send three notifications.
                foreach (var item in newEntities.Where(x => x.TestSetId > 0))
                {
                    _testSetRepository.UpdateTestSetStats(item.TestSetId);
                    InvalidateCache(item.TestSetId);
                }
            }
            else if (oldEntities != null && oldEntities.Any())
            {
                foreach (var item in oldEntities.Where(x => x.TestSetId > 0))
                {
                    _testSetRepository.UpdateTestSetStats(item.TestSetId);
                    InvalidateCache(item.TestSetId);
                }
            }
        }

        private void InvalidateCache(int testSetId)
        {
            // The whole test set cache of the current project is cleared, not only this set. The
            // id is used only by the notification.
            _repositoryCache.Invalidate(EntityCode.TestSet.ToString(), _requestContext.ProjId);
            // A new GUID is created on each call, so every notification carries its own id.
            _notificationSender.SendNotification(_requestContext.ProjId, EntityCode.TestSet.ToString(), testSetId,
                                "Update", _notificationSendContext.SenderToken, Guid.NewGuid());
        }
    }
}
