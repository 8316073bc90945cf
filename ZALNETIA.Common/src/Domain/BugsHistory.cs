using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Common.Domain
{
	/// <summary>
	/// One history row per changed column of a Defect. FKId holds the Defect Id, ActionId groups the
	/// rows from a single save and Operation tells insert, update or delete.
	/// </summary>
	public class BugsHistory : IEntity, IIdentifiableEntity<Guid>, IHistoryEntity<Defect>, IHistoryEntity, IHasActionId, IHasFKId, IHasDateCreated, IHistoryHasOperation, IProjectSpecificDomainEntity
	{
		public Guid Id { get; set; }

		public Guid ActionId { get; set; }

		public int FKId { get; set; }

		public string ColName { get; set; }

		public string OldValue { get; set; }

		public string NewValue { get; set; }

		public int? UpdateUserId { get; set; }

		public DateTime DateCreated { get; set; }

		public string Operation { get; set; }

		public int ProjectId { get; set; }
	}
}
