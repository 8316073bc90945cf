/*
 * Deletes the custom fields of a deleted list type in a single batch call by id. Fields are
 * matched by the composite entity code built from the Lists constant and the old list type code.
 * Inserts and updates pass through untouched, as do deletes with no matching field.
 */
using System.Linq;

using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.ListManagerEntity.Post
{
	public class DeleteListManagerCustomFields : IBizPostRule<ZALNETIA.Common.Domain.ListManagerEntity>
	{
		private readonly ICustomFieldRepository _customFieldRepository;

		public DeleteListManagerCustomFields(ICustomFieldRepository customFieldRepository)
		{
			_customFieldRepository = customFieldRepository;
		}

		public void Process(ZALNETIA.Common.Domain.ListManagerEntity newEntity, ZALNETIA.Common.Domain.ListManagerEntity oldEntity)
		{
			if (newEntity != null || oldEntity == null)
				return;

			var entityCode = $"{EntityCode.Lists}-{oldEntity.ListTypeCode}";

			var customFieldsToDelete = _customFieldRepository.GetCollection(x => x.EntityCode == entityCode).ToList();

			if (customFieldsToDelete.Any())
				_customFieldRepository.Remove(customFieldsToDelete.Select(x => x.Id));
		}
	}
}
