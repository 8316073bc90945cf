/*
 * Removes the attachments of test runs that are being deleted, for single and bulk calls. These
 * are the attachments on the runs' items and on those items' results. When a new entity or a
 * non-empty new list is present, it is returned unchanged. Otherwise the old runs' items are
 * loaded, then their results, the matching attachment rows are removed, and finally each file is
 * removed from storage. The delete path returns null.
 */
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.TestRun.Pre
{
    using Common = ZALNETIA.Common;

    public class DeleteTestRunChildAttachments : IBizPreRule<Common.Domain.TestRun>, IBizPreBulkRule<Common.Domain.TestRun>
    { 
        private readonly IAttachmentRepository _attachmentRepository;
        private readonly ITestRunItemManager _testRunItemManager;
        private readonly ITestRunResultManager _testRunResultManager;
        private readonly IStorageHelper _storageHelper;

        public DeleteTestRunChildAttachments(IAttachmentRepository attachmentRepository, ITestRunItemManager testRunItemManager, ITestRunResultManager testRunResultManager, IStorageHelper storageHelper)
        {
            _attachmentRepository = attachmentRepository;
            _testRunItemManager = testRunItemManager;
            _testRunResultManager = testRunResultManager;
            _storageHelper = storageHelper;
        }

        public Common.Domain.TestRun Process(Common.Domain.TestRun newEntity, Common.Domain.TestRun oldEntity)
        {
            if (newEntity != null)
                return newEntity;

            // Items are loaded without their results, so the results are queried separately in
            // RemoveAttachments.
            var runItems = _testRunItemManager.GetCollectionWithPagingWithoutResults(x => x.TestRunId == oldEntity.Id)?.ToList();
            RemoveAttachments(runItems);
            return null;
        }

        public List<Common.Domain.TestRun> Process(List<Common.Domain.TestRun> newEntities, List<Common.Domain.TestRun> oldEntities)
        {
            if (newEntities != null && newEntities.Any())
                return newEntities;

            // All old run ids go into one query. For example, runs 4 and 9 load the items of both
            // runs.
            var testRunsIds = oldEntities.Select(x => x.Id).ToArray();

            var runItems =
                _testRunItemManager.GetCollectionWithPagingWithoutResults(x => testRunsIds.Contains(x.TestRunId))
                    ?.ToList();
            RemoveAttachments(runItems);
            return null;
        }

        internal void RemoveAttachments(List<Common.Domain.TestRunItem> runItems)
        {
            // With no items there is nothing to remove.
            if (runItems == null || !runItems.Any())
                return;

            var runItemsIds = runItems.Select(x => x.Id).ToArray();

            var runResults =
                _testRunResultManager.GetCollection(x => runItemsIds.Contains(x.TestRunItemId))?.ToList();
            // When the items exist but have no results, it returns here. In that case the
            // attachments on the items themselves are not removed either.
            if (runResults == null || !runResults.Any())
                return;

            var runResultsIds = runResults.Select(x => x.Id).ToArray();

            // One query matches both kinds: TestRunItem attachments by item id and TestRunResult
            // attachments by result id. The entity code check is what keeps an item id from
            // matching a result's attachment.
            var fileAttachment =
               _attachmentRepository.GetCollection(x =>
                    (x.EntityCode == EntityCode.TestRunItem.ToString() && runItemsIds.Contains(x.FKId)) ||
                    (x.EntityCode == EntityCode.TestRunResult.ToString() && runResultsIds.Contains(x.FKId))).ToList();

            if (!fileAttachment.Any())
                return;

            var attachmentsIds = fileAttachment.Select(x => x.Id);
            _attachmentRepository.Remove(attachmentsIds);

            // After database related deleted work. Using "Attachment" details delete the files from Storage containers.
            foreach (var attachment in fileAttachment)
            {
                // The attachment details loaded above are still in memory after the rows are
                // removed, and each one needs its own storage call.
                _storageHelper.RemoveFileFromStorage(attachment);
            }
        }
    }
}
