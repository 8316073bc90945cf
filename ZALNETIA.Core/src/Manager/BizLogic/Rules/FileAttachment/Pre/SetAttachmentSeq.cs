/*
 * Before a new file attachment is inserted, gives it the next sequence number among attachments of
 * the same parent record. That number is one more than the highest Seq stored for the same entity
 * code string and parent id. Updates keep their Seq and deletes pass through.
 */
using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.FileAttachment.Pre
{
    using Common = ZALNETIA.Common;

    public class SetAttachmentSeq : IBizPreRule<Common.Domain.FileAttachment>
    {
        private readonly ILorbevelRequestContext _context;
        private readonly IAttachmentRepository _attachmentRepository;

        public SetAttachmentSeq(ILorbevelRequestContext context, IAttachmentRepository attachmentRepository)
        {
            _context = context;
            _attachmentRepository = attachmentRepository;
        }

        public Common.Domain.FileAttachment Process(Common.Domain.FileAttachment newEntity, Common.Domain.FileAttachment oldEntity)
        {
            if (newEntity == null)
            {
                return null;
            }

            // An existing attachment keeps its Seq; only inserts are numbered.
            if (oldEntity != null)
            {
                return newEntity;
            }

            BizRulesHelper.CheckEntityCodeEquality(_context, newEntity);

            // The parent id scopes the sequence, so an insert without it cannot be numbered and
            // throws.
            if (!_context.FKId.HasValue)
            {
                throw new Exception("The parent entity ID should be known.");
            }
            var fkId = _context.FKId.Value;

            string entityCodeStr;
            // Line attachments are keyed as Line-<list type code>, so each list type has its own
            // sequence; other entity codes use their name alone.
            if (_context.EntityCode == Common.Constants.EntityCode.Line)
            {
                if (string.IsNullOrWhiteSpace(_context.ListTypeCode))
                {
                    throw new ArgumentException("ListTypeCode is missing in the request context.", nameof(_context.ListTypeCode));
                }

                entityCodeStr = $"{Common.Constants.EntityCode.Line}-{_context.ListTypeCode}";
            }
            else
            {
                entityCodeStr = _context.EntityCode.ToString();
            }

            // Takes the highest Seq among attachments with this key and parent; for example, a
            // highest Seq of 3 gives the new attachment 4.
            var currentMaxSeq = _attachmentRepository.Max(a => a.Seq,
                              a => a.EntityCode == entityCodeStr && a.FKId == fkId);

            newEntity.Seq = currentMaxSeq + 1;

            return newEntity;
        }
    }
}
