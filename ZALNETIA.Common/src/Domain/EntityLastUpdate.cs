using ZALNETIA.Common.Attributes;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;
using System;
using System.Runtime.Serialization;

namespace ZALNETIA.Common.Domain
{
	/// <summary>
	/// EntityLastUpdate records when an entity type of a project was last updated
	/// </summary>
	[OpenApiTag("Flags")]
	[DataContract]
	public class EntityLastUpdate : IEntity, IIdentifiableEntity<Guid>, IProjectSpecificDomainEntity, IEntityCodeSpecificEntity
	{
		/// <summary>
		/// Guid key, unlike the integer keys elsewhere.
		/// </summary>
		public Guid Id { get; set; }

		public string EntityCode { get; set; }

		/// <summary>
		/// Stored with an offset, so the update time keeps its time zone.
		/// </summary>
		public DateTimeOffset DateUpdated { get; set; }

		public int ProjectId { get; set; }
	}
}
