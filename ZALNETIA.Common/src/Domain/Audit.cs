using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Common.Domain
{
	/// <summary>
	/// Audit is the model object representing the Audits table: one recorded change (Title, old and
	/// new value) of the record named by EntityCode and FKId. IsRTE marks note changes, whose values
	/// are rich text.
	/// </summary>
	public class Audit : IEntity, IIdentifiableEntity<Guid>, IEntityCodeSpecificEntity, IHasFKId, IProjectSpecificDomainEntity, IHasDateCreated, IHasUpdateUser, IEmbeddedDomainEntity
	{
		public Guid Id { get; set; }

		public int FKId { get; set; }

		public string EntityCode { get; set; }

		public int ProjectId { get; set; }

		public string Title { get; set; }

		public string OldValue { get; set; }

		public string NewValue { get; set; }

		public int UpdateUserId { get; set; }

		public DateTime DateCreated { get; set; }

		// External
		public string UserName { get; set; }

		public string Description { get; set; }

		/// <summary>
		/// True for note changes ("Added Note", "Updated Note" ...), whose values are rich text.
		/// </summary>
		public bool IsRTE { get; set; }
	}
}
