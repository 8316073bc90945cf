using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Common.Domain
{
	/// <summary>
	/// One history row per changed column of a file attachment. FKId holds the attachment Id, and
	/// ActionId groups the rows from a single save.
	/// </summary>
	public class AttachmentsHistory : IEntity, IIdentifiableEntity<Guid>, IHistoryEntity<FileAttachment>, IHistoryEntity, IHasActionId, IHasFKId, IHasDateCreated
	{
		public Guid Id { get; set; }

		public Guid ActionId { get; set; }

		public int FKId { get; set; }

		public string ColName { get; set; }

		public string OldValue { get; set; }

		public string NewValue { get; set; }

		public int? UpdateUserId { get; set; }

		public DateTime DateCreated { get; set; }
	}
}
