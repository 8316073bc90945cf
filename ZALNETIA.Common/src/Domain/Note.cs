using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Attributes;
using ZALNETIA.Common.Domain.Interface;
using ServiceStack.DataAnnotations;

namespace ZALNETIA.Common.Domain
{
	/// <summary>
	/// Note is the model object representing the Notes table: a note of type NotesTypeCode on the
	/// record named by EntityCode and FKId, in Seq order. AllowEdit and AllowDelete are worked out
	/// for the current user when read.
	/// </summary>
	[OpenApiTag("Notes")]
	public class Note : IEntity, IIdentifiableEntity<int>, IEmbeddedDomainEntity, IEntityCodeSpecificEntity, IHasFKId, IProjectSpecificDomainEntity,
		IHasActionId, IHasDateCreated, IHasDateUpdated, IHasUpdateUser
	{
		[NonAuditable]
		[AutoIncrement, PrimaryKey]
		[AutoQueryable]
		[IntegerIdentifier]
		public int Id { get; set; }

		/// <summary>
		/// Id of the record the note belongs to.
		/// </summary>
		[NonAuditable]
		public int FKId { get; set; }

		/// <summary>
		/// Entity code of the record the note belongs to.
		/// </summary>
		[NonAuditable]
		public string EntityCode { get; set; }

		public string NotesTypeCode { get; set; }

		public string Description { get; set; }

		[NonAuditable]
		public int Seq { get; set; }

		[NonAuditable]
		public int? OriginalId { get; set; }

		[NonAuditable]
		public DateTime DateCreated { get; set; }

		[NonAuditable]
		public DateTime DateUpdated { get; set; }

		[NonAuditable]
		public int UpdateUserId { get; set; }

		[NonAuditable]
		public int ProjectId { get; set; }

		[NonAuditable]
		[Ignore]
		public Guid ActionId { get; set; }

		// External
		[NonAuditable]
		public string UserName { get; set; }

		[NonAuditable]
		[Ignore]
		public bool AllowEdit { get; set; }

		[NonAuditable]
		[Ignore]
		public bool AllowDelete { get; set; }
	}
}
