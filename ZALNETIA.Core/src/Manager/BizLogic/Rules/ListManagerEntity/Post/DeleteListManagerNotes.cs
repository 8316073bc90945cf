/*
 * Removes the notes stored under a deleted list type in one call by id. They are found through the
 * entity code formed from the Lists constant, a hyphen and the old list type code. The rule is
 * skipped unless the call carries only an old entity.
 */
using System.Linq;

using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.ListManagerEntity.Post
{
	public class DeleteListManagerNotes : IBizPostRule<ZALNETIA.Common.Domain.ListManagerEntity>
	{
		private readonly INotesRepository _notesRepository;

		public DeleteListManagerNotes(INotesRepository notesRepository)
		{
			_notesRepository = notesRepository;
		}

		public void Process(ZALNETIA.Common.Domain.ListManagerEntity newEntity, ZALNETIA.Common.Domain.ListManagerEntity oldEntity)
		{
			if (newEntity != null || oldEntity == null)
				return;

			var entityCode = $"{EntityCode.Lists}-{oldEntity.ListTypeCode}";

			var notesToDelete = _notesRepository.GetCollection(x => x.EntityCode == entityCode).ToList();

			if (notesToDelete.Any())
			{
				_notesRepository.Remove(notesToDelete.Select(x => x.Id));
			}
		}
	}
}
