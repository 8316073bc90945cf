/*
 * Deletes every list record of a deleted list type. Rows are selected by the bare list type code
 * of the old entity and removed in one call by their ids. Nothing happens on an insert or update,
 * or when no row matches.
 */
using System.Linq;

using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.ListManagerEntity.Post
{
	public class DeleteListManagerLists : IBizPostRule<ZALNETIA.Common.Domain.ListManagerEntity>
	{
		private readonly IListRepository _listRepository;

		public DeleteListManagerLists(IListRepository listRepository)
		{
			_listRepository = listRepository;
		}

		public void Process(ZALNETIA.Common.Domain.ListManagerEntity newEntity, ZALNETIA.Common.Domain.ListManagerEntity oldEntity)
		{
			if (newEntity != null || oldEntity == null)
				return;

			var listTypeCode = oldEntity.ListTypeCode;

			var listsToDelete = _listRepository.GetCollection(x => x.ListTypeCode == listTypeCode).ToList();

			if (listsToDelete.Any())
			{
				_listRepository.Remove(listsToDelete.Select(x => x.Id));
			}
		}
	}
}
