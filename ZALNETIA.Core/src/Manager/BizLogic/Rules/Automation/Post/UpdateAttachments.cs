/*
 * Runs after an automation is saved and keeps its script attachment in step with it. The
 * attachment it named before is removed when the reference changes or is cleared. The one it names
 * now is rebound to the automation when its entity code, FKId or project differ.
 */
using ZALNETIA.Common.Constants;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.Automation.Post
{
    /// <summary>
    /// After an automation is saved, its script attachment (AttachmentId) is bound to it (entity
    /// code, FKId and project of the automation); an attachment replaced by another one is removed.
    /// </summary>
    public class UpdateAttachments : IBizPostRule<ZALNETIA.Common.Domain.Automation>
    {
        private readonly IAttachmentRepository _attachmentRepository;

        public UpdateAttachments(IAttachmentRepository attachmentRepository)
        {
            _attachmentRepository = attachmentRepository;
        }

        public void Process(ZALNETIA.Common.Domain.Automation newEntity, ZALNETIA.Common.Domain.Automation oldEntity)
        {
            if (newEntity == null)
            {
                return;
            }

            // A null on either side becomes 0, so an add and a cleared reference both count as
            // none. Changing 5 to 7 removes 5; changing 5 to null removes 5 and stops at the next
            // check.
            var oldAttachmentId = oldEntity?.AttachmentId ?? 0;
            var newAttachmentId = newEntity.AttachmentId ?? 0;
            if (oldAttachmentId > 0 && oldAttachmentId != newAttachmentId)
            {
                _attachmentRepository.Remove(oldAttachmentId);
            }

            if (newAttachmentId <= 0)
            {
                return;
            }

            var attachment = _attachmentRepository.Get(newAttachmentId);
            var entityCode = EntityCode.Automation.ToString();
            // A missing attachment, or one already bound to this automation and project, needs no
            // write, so Update runs only when a field differs.
            if (attachment == null
                || (attachment.FKId == newEntity.Id && attachment.EntityCode == entityCode && attachment.ProjectId == newEntity.ProjectId))
            {
                return;
            }

            attachment.FKId = newEntity.Id;
            attachment.EntityCode = entityCode;
            attachment.ProjectId = newEntity.ProjectId;
            _attachmentRepository.Update(attachment);
        }
    }
}
