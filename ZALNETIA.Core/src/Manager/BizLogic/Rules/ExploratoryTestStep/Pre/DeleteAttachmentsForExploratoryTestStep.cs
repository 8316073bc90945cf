/*
 * Before an exploratory test step is removed, deletes the attachments tied to it through the
 * attachment repository. Adds and updates, which carry a new entity, pass straight through; only
 * the case with an old entity and no new one triggers deletion.
 */
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.ExploratoryTestStep.Pre
{
    public class DeleteAttachmentsForExploratoryTestStep : IBizPreRule<ZALNETIA.Common.Domain.ExploratoryTestStep>
    {
        private readonly IAttachmentRepository _attachmentRepository;

        public DeleteAttachmentsForExploratoryTestStep(IAttachmentRepository attachmentRepository)
        {
            _attachmentRepository = attachmentRepository;
        }        

        public ZALNETIA.Common.Domain.ExploratoryTestStep Process(ZALNETIA.Common.Domain.ExploratoryTestStep newEntity, ZALNETIA.Common.Domain.ExploratoryTestStep oldEntity)
        {
            if (newEntity != null)
            {
                return newEntity;
            }

            if (oldEntity != null)
            {
                var fkId = oldEntity.Id;
                // An attachment matches when its FKId is the step's Id and its EntityCode string
                // is either the exploratory or the regular test step code, so both kinds of
                // attachment for that Id are removed one by one.
                var attachments = _attachmentRepository.GetCollection(x => x.FKId == fkId &&
                    (x.EntityCode == EntityCode.ExploratoryTestStep.ToString() || x.EntityCode == EntityCode.RegularTestStep.ToString()));

                foreach (var attachment in attachments)
                {
                    _attachmentRepository.Remove(attachment.Id);
                }
            }

            return null;
        }
    }
}
