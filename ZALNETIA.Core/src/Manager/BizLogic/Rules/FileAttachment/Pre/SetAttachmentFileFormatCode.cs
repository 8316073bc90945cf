/*
 * Before a file attachment is saved, checks that its entity code agrees with the request context.
 * It then derives the file format code from the file name's extension, on both insert and update.
 */
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.FileAttachment.Pre
{
    public class SetAttachmentFileFormatCode : IBizPreRule<ZALNETIA.Common.Domain.FileAttachment>
    {
        private readonly ILorbevelRequestContext _context;

        public SetAttachmentFileFormatCode(ILorbevelRequestContext context)
        {
            _context = context;
        }

        public ZALNETIA.Common.Domain.FileAttachment Process(ZALNETIA.Common.Domain.FileAttachment newEntity, ZALNETIA.Common.Domain.FileAttachment oldEntity)
        {
            // A delete has no new entity, so null is returned with no checks.
            if (newEntity == null)
            {
                return null;
            }

            BizRulesHelper.CheckEntityCodeEquality(_context, newEntity);

            newEntity.FileFormatCode = newEntity.FileName.GetQACFileTypeByFileExtension();

            return newEntity;
        }
    }

}
