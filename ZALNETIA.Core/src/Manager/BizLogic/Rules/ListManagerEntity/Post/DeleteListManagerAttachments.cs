/*
 * Removes the stored attachments of a list type once that list type is deleted. For each match, it
 * deletes the record and then its file in storage. The rule acts only when the new entity is null
 * and the old one is present.
 */
using System.Linq;

using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.ListManagerEntity.Post
{
	public class DeleteListManagerAttachments : IBizPostRule<ZALNETIA.Common.Domain.ListManagerEntity>
	{
		private readonly IAttachmentRepository _attachmentRepository;
		private readonly IStorageHelper _storageHelper;

		public DeleteListManagerAttachments(IAttachmentRepository attachmentRepository, IStorageHelper storageHelper)
		{
			_attachmentRepository = attachmentRepository;
			_storageHelper = storageHelper;
		}

		public void Process(ZALNETIA.Common.Domain.ListManagerEntity newEntity, ZALNETIA.Common.Domain.ListManagerEntity oldEntity)
		{
			if (newEntity != null || oldEntity == null)
				return;

			// The attachment key joins the Lists constant, a hyphen and the old list type code, so
			// a code of ABC gives Lists-ABC.
			var entityCode = $"{EntityCode.Lists}-{oldEntity.ListTypeCode}";

			var attachmentsToDelete = _attachmentRepository.GetCollection(x => x.EntityCode == entityCode).ToList();

			if (attachmentsToDelete.Any())
			{
				foreach (var attachment in attachmentsToDelete)
				{
					_attachmentRepository.Remove(attachment.Id);

					_storageHelper.RemoveFileFromStorage(attachment);
				}
			}
		}
	}
}
