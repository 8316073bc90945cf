/*
 * Handles only a delete, where no new entity is passed and an old one is. Any other call returns
 * the new entity untouched. On delete it collects the ids of attachments stored under the
 * automation's entity code and id, merges in the automation's own attachment id, removes them in
 * one call, and returns null.
 */
using System.Linq;
using ZALNETIA.Common.Constants;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.Automation.Pre
{
    /// <summary>
    /// On delete, removes the files attached to the automation (its script attachment and any
    /// attachment stored under the automation); creates and updates pass through unchanged.
    /// </summary>
    public class DeleteAttachments : IBizPreRule<ZALNETIA.Common.Domain.Automation>
    {
        private readonly IAttachmentRepository _attachmentRepository;

        public DeleteAttachments(IAttachmentRepository attachmentRepository)
        {
            _attachmentRepository = attachmentRepository;
        }

        public ZALNETIA.Common.Domain.Automation Process(ZALNETIA.Common.Domain.Automation newEntity, ZALNETIA.Common.Domain.Automation oldEntity)
        {
            if (newEntity != null || oldEntity == null)
            {
                return newEntity;
            }

            var entityCode = EntityCode.Automation.ToString();
            var automationId = oldEntity.Id;
            var attachmentIds = _attachmentRepository
                .GetCollection(x => x.EntityCode == entityCode && x.FKId == automationId)
                .Select(x => x.Id)
                .ToList();
            // Only a positive id is added, and Contains keeps it from being listed twice; for
            // example, found ids {5, 7} with AttachmentId 7 stay {5, 7}.
            if (oldEntity.AttachmentId.HasValue && oldEntity.AttachmentId.Value > 0 && !attachmentIds.Contains(oldEntity.AttachmentId.Value))
            {
                attachmentIds.Add(oldEntity.AttachmentId.Value);
            }

            // An automation without files makes no Remove call.
            if (attachmentIds.Any())
            {
                _attachmentRepository.Remove(attachmentIds);
            }

            return null;
        }
    }
}
