/*
 * Manages notes through the wrapped base manager and reaches deleted notes through a separate
 * repository, which the Deleted methods query, count and purge. Active notes are read through the
 * inherited collection query, for example by owning entity code and id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager
{
	public class NotesManager : ManagerDecoratorBase<Note, int>, INotesManager
	{
		private readonly IDeletedNotesRepository _deletedNotesRepository;

		public NotesManager(IDeletedNotesRepository deletedNotesRepository,
			IManagerContract<Note, int> baseManager) : base(baseManager)
		{
			_deletedNotesRepository = deletedNotesRepository;
		}

		public int CountDeleted(Expression<Func<Note, bool>> whereExpression = null)
		{
			return _deletedNotesRepository.Count(whereExpression);
		}

		/// <summary>
		/// A note counts as deleted when the deleted-notes repository returns a row for its id.
		/// </summary>
		public bool IsDeleted(int entityId)
		{
			return _deletedNotesRepository.Get(entityId) != null;
		}

		public Note GetDeletedById(int entityId)
		{
			return _deletedNotesRepository.Get(entityId);
		}

		public IEnumerable<Note> GetDeletedCollection(Expression<Func<Note, bool>> whereExpression)
		{
			// Passing all four arguments binds the call to the full overload; calling with only
			// the filter would resolve back to this method.
			return GetDeletedCollection(whereExpression, (IPagingParams) null,
				(IEnumerable<ISortingParams<Note>>) null, null);
		}

		public IEnumerable<Note> GetDeletedCollection(Expression<Func<Note, bool>> whereExpression = null,
			IPagingParams paging = null, IEnumerable<ISortingParams<Note>> sorting = null,
			IEnumerable<IFieldParam<Note>> selectFields = null)
		{
			return _deletedNotesRepository.GetCollection(whereExpression, paging, sorting, selectFields);
		}

		public IEnumerable<Note> GetNotesForEntity(string entityCode, int entityId)
		{
			var entCode = entityCode;
			var fkId = entityId;
			// Matches on both entity code and foreign key id, so notes of another entity type that
			// share the same id are left out.
			return GetCollection(fa => fa.EntityCode == entCode && fa.FKId == fkId);
		}

		public void RemoveDeleted(int entityId)
		{
			_deletedNotesRepository.Remove(entityId);
		}

		protected override Expression<Func<Note, bool>> Filter => null;
	}
}
