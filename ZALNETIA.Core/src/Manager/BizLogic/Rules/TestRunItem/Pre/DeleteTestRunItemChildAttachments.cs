using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Manager.BizLogic.Rules.TestRun.Pre;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.TestRunItem.Pre
{
    /// <summary>
    /// Before run items are deleted, removes the attachments of the items and of their results,
    /// the same way DeleteTestRunChildAttachments does for the items of a deleted run.
    /// </summary>
    public class DeleteTestRunItemChildAttachments : IBizPreRule<ZALNETIA.Common.Domain.TestRunItem>, IBizPreBulkRule<ZALNETIA.Common.Domain.TestRunItem>
    {
        private readonly DeleteTestRunChildAttachments _deleteTestRunChildAttachments;

        public DeleteTestRunItemChildAttachments(DeleteTestRunChildAttachments deleteTestRunChildAttachments)
        {
            _deleteTestRunChildAttachments = deleteTestRunChildAttachments;
        }

        public ZALNETIA.Common.Domain.TestRunItem Process(ZALNETIA.Common.Domain.TestRunItem newEntity, ZALNETIA.Common.Domain.TestRunItem oldEntity)
        {
            // Acts only on delete.
            if (newEntity != null || oldEntity == null)
                return newEntity;

            _deleteTestRunChildAttachments.RemoveAttachments(new List<ZALNETIA.Common.Domain.TestRunItem> { oldEntity });
            return null;
        }

        public List<ZALNETIA.Common.Domain.TestRunItem> Process(List<ZALNETIA.Common.Domain.TestRunItem> newEntities, List<ZALNETIA.Common.Domain.TestRunItem> oldEntities)
        {
            // An empty new list counts as a delete.
            if (newEntities != null && newEntities.Any())
                return newEntities;

            _deleteTestRunChildAttachments.RemoveAttachments(oldEntities);
            return null;
        }
    }
}
