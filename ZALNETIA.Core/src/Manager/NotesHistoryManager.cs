/*
 * Exposes NotesHistory entities, keyed by Guid, through the shared manager decorator, passing
 * calls to the wrapped base manager and supplying no extra filter expression.
 */
using System;
using System.Linq.Expressions;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager
{
	public class NotesHistoryManager : ManagerDecoratorBase<NotesHistory, Guid>, INotesHistoryManager
	{
		public NotesHistoryManager(IManagerContract<NotesHistory, Guid> baseManager) : base(baseManager)
		{
		}

		protected override Expression<Func<NotesHistory, bool>> Filter => null;
	}
}
