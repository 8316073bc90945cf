/*
 * Pre-save rule for file attachments that checks the entity code against the request context and
 * then stamps a fixed attachment type code on the entity.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.FileAttachment.Pre
{
    /// <summary>
    /// Every attachment saved through this rule is typed as a plain file, on create and update
    /// alike.
    /// </summary>
    public class SetAttachmentTypeCode : IBizPreRule<ZALNETIA.Common.Domain.FileAttachment>
    {
        private readonly ILorbevelRequestContext _context;

        public SetAttachmentTypeCode(ILorbevelRequestContext context)
        {
            _context = context;
        }

        public ZALNETIA.Common.Domain.FileAttachment Process(ZALNETIA.Common.Domain.FileAttachment newEntity, ZALNETIA.Common.Domain.FileAttachment oldEntity)
        {
            // On delete there is no new entity, so null is returned with no check.
            if (newEntity == null)
            {
                return null;
            }

            BizRulesHelper.CheckEntityCodeEquality(_context, newEntity);

            // Any type code the caller sent is overwritten, whatever the file's format.
            newEntity.AttachmentTypeCode = "File";

            return newEntity;
        }
    }
}
