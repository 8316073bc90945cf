/*
 * Removes grid metadata for a deleted list type in one batch by id. It takes records whose
 * EntityCode and ListTypeCode both equal the old list type code. Unlike the attachment, note and
 * filter rules, the key here is the bare list type code rather than the Lists-prefixed form.
 */
using System.Linq;

using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.ListManagerEntity.Post
{
	public class DeleteListManagerGrids : IBizPostRule<ZALNETIA.Common.Domain.ListManagerEntity>
	{
		private readonly IMetadataRepository _metadataRepository;

		public DeleteListManagerGrids(IMetadataRepository metadataRepository)
		{
			_metadataRepository = metadataRepository;
		}

		public void Process(ZALNETIA.Common.Domain.ListManagerEntity newEntity, ZALNETIA.Common.Domain.ListManagerEntity oldEntity)
		{
			if (newEntity != null || oldEntity == null)
				return;

			var listTypeCode = oldEntity.ListTypeCode;

			var gridsToDelete = _metadataRepository.GetCollection(x => x.EntityCode == listTypeCode && x.ListTypeCode == listTypeCode).ToList();

			if (gridsToDelete.Any())
			{
				var ids = gridsToDelete.Select(x => x.Id);

				_metadataRepository.Remove(ids);
			}
		}
	}
}
