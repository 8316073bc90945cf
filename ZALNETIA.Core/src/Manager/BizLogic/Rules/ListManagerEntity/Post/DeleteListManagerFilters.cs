/*
 * Deletes the saved filters of a deleted list type together with their filter items. Filters are
 * found by the Lists-prefixed entity code. Their ids then select the items that point at them
 * through FilterId. The items are removed first and the filters last.
 */
using System.Linq;

using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.ListManagerEntity.Post
{
	public class DeleteListManagerFilters : IBizPostRule<ZALNETIA.Common.Domain.ListManagerEntity>
	{
		private readonly IFilterRepository _filterRepository;
		private readonly IFilterItemRepository _filterItemRepository;

		public DeleteListManagerFilters(IFilterRepository filterRepository, IFilterItemRepository filterItemRepository)
		{
			_filterRepository = filterRepository;
			_filterItemRepository = filterItemRepository;
		}

		public void Process(ZALNETIA.Common.Domain.ListManagerEntity newEntity, ZALNETIA.Common.Domain.ListManagerEntity oldEntity)
		{
			if (newEntity != null || oldEntity == null)
				return;

			var entityCode = $"{EntityCode.Lists}-{oldEntity.ListTypeCode}";

			var filtersToDelete = _filterRepository.GetCollection(x => x.EntityCode == entityCode).ToList();

			if (filtersToDelete.Any())
			{
				// The ids are put into an array so the same set drives both the item lookup and
				// the final filter removal.
				var filtersIds = filtersToDelete.Select(x => x.Id).ToArray();

				var filterItemsToDelete = _filterItemRepository.GetCollection(x => filtersIds.Contains(x.FilterId)).ToList();

				// Items are removed before their filters so that no item outlives the filter it
				// refers to.
				if (filterItemsToDelete.Any())
					_filterItemRepository.Remove(filterItemsToDelete.Select(x => x.Id));

				_filterRepository.Remove(filtersIds);
			}
		}
	}
}
