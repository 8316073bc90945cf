/*
 * Pre rule that runs when test steps are deleted, that is, when there is no new entity or list. It
 * removes every attachment stored under the TestStep entity code whose FKId matches a deleted
 * step's id, while creates and updates pass through unchanged. Both Process overloads share
 * ProcessEntities, which fetches only attachment ids and removes them in one call.
 */
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Contracts.Repository;
using System.Collections.Generic;
using System.Linq;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.TestStep.Pre
{
    using Common = ZALNETIA.Common;

	public class DeleteAttachments : IBizPreRule<Common.Domain.TestStep>, IBizPreBulkRule<Common.Domain.TestStep>
	{
		private readonly IAttachmentRepository _attachmentRepository;
		private readonly IFieldsParamsFactory _fieldsParamsFactory;

		public DeleteAttachments(IAttachmentRepository attachmentRepository, IFieldsParamsFactory fieldsParamsFactory)
		{
			_attachmentRepository = attachmentRepository;
			_fieldsParamsFactory = fieldsParamsFactory;
		}

		public Common.Domain.TestStep Process(Common.Domain.TestStep newEntity, Common.Domain.TestStep oldEntity)
		{
			// A non-null new entity means a create or update, so nothing is removed and the entity
			// is returned as is; on delete, null is returned.
			if (newEntity != null)
				return newEntity;

			ProcessEntities(new[] { oldEntity.Id });

			return null;
		}

		public List<Common.Domain.TestStep> Process(List<Common.Domain.TestStep> newEntities, List<Common.Domain.TestStep> oldEntities)
		{
			if (newEntities != null)
				return newEntities;

			ProcessEntities(oldEntities.Select(x => x.Id));

			return null;
		}

		private void ProcessEntities(IEnumerable<int> testStepIds)
		{
			string entityCode = EntityCode.TestStep.ToString();
			// Only the Id field is selected, because the attachments are needed just for their
			// ids.
			var attachmentsFieldsParams = _fieldsParamsFactory.CreateFieldsParams<Common.Domain.FileAttachment>(x => x.Id);

			var attachmentIds = _attachmentRepository
				.GetCollection(x => x.EntityCode == entityCode && testStepIds.Contains(x.FKId), paging: null, sorting: null, selectFields: attachmentsFieldsParams)
				.Select(x => x.Id);

			_attachmentRepository.Remove(attachmentIds);
		}
	}
}
