using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Attributes;
using ZALNETIA.Common.Domain.Interface;
using ServiceStack.DataAnnotations;

namespace ZALNETIA.Common.Domain
{
	/// <summary>
	/// Traceability link between the record named by EntityCode and FKId and the record named by
	/// LinkedEntityCode and LinkedFkId. Status, Title, IsActive and the owner and assignee ids
	/// describe the linked record; AllowEdit and AllowDelete are worked out for the current user.
	/// </summary>
	[OpenApiTag("Traceability")]
	public class LinkedItem : IEntity, IIdentifiableEntity<int>, IEmbeddedDomainEntity, IEntityCodeSpecificEntity, IHasFKId, IProjectSpecificDomainEntity,
		IHasDateUpdated, IHasUpdateUser
	{
		[NonAuditable]
		[AutoIncrement, PrimaryKey]
		[AutoQueryable]
		[IntegerIdentifier]
		public int Id { get; set; }

		[NonAuditable]
		public int ProjectId { get; set; }

		public string EntityCode { get; set; }

		public int FKId { get; set; }

		public string LinkedEntityCode { get; set; }

		public int LinkedFkId { get; set; }

		public string LinkType { get; set; }

		[NonAuditable]
		public DateTime DateUpdated { get; set; }

		[NonAuditable]
		public int UpdateUserId { get; set; }

		// External
		[NonAuditable]
		public string UserName { get; set; }

		[NonAuditable]
		public string Status { get; set; }

		[NonAuditable]
		public string Title { get; set; }

		[NonAuditable]
		public bool IsActive { get; set; }

		[NonAuditable]
		public int? OwnerUserId { get; set; }

		[NonAuditable]
		public int? LinkedOwnerUserId { get; set; }

		[NonAuditable]
		public int? AssigneeUserId { get; set; }

		[NonAuditable]
		public int? LinkedAssigneeUserId { get; set; }

		[NonAuditable]
		[Ignore]
		public bool AllowEdit { get; set; }

		[NonAuditable]
		[Ignore]
		public bool AllowDelete { get; set; }
	}
}
