/*
 * Rejects an attachment whose file name is already used by another file attached to the same
 * record. The query matches the entity code from the request context, the new entity's FKId, the
 * attachment type "File" and the file name. It excludes the attachment's own Id. Any match throws.
 */
using System;
using System.Linq;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.Validation.Rules.FileAttachment
{
    public class CheckAttachmentFileNameIsUnique : ValidationsBase<Common.Domain.FileAttachment>
    {
        private readonly IAttachmentRepository _attachmentRepository;
        private readonly ILorbevelRequestContext _context;

        public CheckAttachmentFileNameIsUnique(
            ILorbevelRequestContext context,
            IAttachmentRepository attachmentRepository)
        {
            _context = context;
            _attachmentRepository = attachmentRepository;
        }

        public override void Check(Common.Domain.FileAttachment newEntity, Common.Domain.FileAttachment oldEntity)
        {
            if (newEntity == null)
                return;

            // The entity code comes from the request context, not from the attachment itself.
            string entityCode = _context.EntityCode.ToString();
            string fileName   = newEntity.FileName;
            int    fileId     = newEntity.Id;
            int    fkId       = newEntity.FKId;

            // Excluding the attachment's own Id lets an existing attachment be saved again under
            // its current name without matching itself. Only the first match is fetched, since one
            // is enough to reject.
            var file = _attachmentRepository.GetCollection(f => f.EntityCode == entityCode && f.FKId == fkId && f.AttachmentTypeCode == "File" && f.FileName == fileName && f.Id != fileId).FirstOrDefault();

            if (file != null)
            {
                throw new Exception($"The file ({newEntity.FileName}) already exists in your database.  Either choose another file, or rename this file before uploading it.");
            }
        }
    }
}
