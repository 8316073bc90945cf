using System;
using System.Runtime.Serialization;
using ZALNETIA.Common.Attributes;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Common.Domain.Attributes;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;
using ServiceStack.DataAnnotations;

namespace ZALNETIA.Common.Domain
{
	/// <summary>
	/// One display profile per entity type that can carry files; Email has a second profile.
	/// </summary>
	[OpenApiTag("Files")]
	[DisplayProfile((int) EntityTypeEnum.Bug, (byte) EntityCodeProfilesEnum.FilesEntityCode)]
	[DisplayProfile((int) EntityTypeEnum.Contact, (byte) EntityCodeProfilesEnum.FilesEntityCode)]
	[DisplayProfile((int) EntityTypeEnum.Email, (byte) EntityCodeProfilesEnum.FilesEntityCode)]
	[DisplayProfile((int) EntityTypeEnum.Email, (byte) EntityCodeProfilesEnum.FilesEntityCode47x)]
	[DisplayProfile((int) EntityTypeEnum.ProjectTask, (byte) EntityCodeProfilesEnum.FilesEntityCode)]
	[DisplayProfile((int) EntityTypeEnum.RunHistory, (byte) EntityCodeProfilesEnum.FilesEntityCode)]
	[DisplayProfile((int) EntityTypeEnum.TestCase, (byte) EntityCodeProfilesEnum.FilesEntityCode)]
	[DisplayProfile((int) EntityTypeEnum.TestHost, (byte) EntityCodeProfilesEnum.FilesEntityCode)]
	[DisplayProfile((int) EntityTypeEnum.TestSet, (byte) EntityCodeProfilesEnum.FilesEntityCode)]
	[DataContract]
	public class FileAttachment : IIdentifiableEntity<int>, IEntity, IProjectSpecificDomainEntity, IEmbeddedDomainEntity, IEntityCodeSpecificEntity, IHasFKId, IHasDateCreated,
		IHasDateUpdated, IHasUpdateUser, IHasActionId
	{
		#region Fields
		/// <summary>
		/// Back reference resolved through the Uploads record id in OrientDB.
		/// </summary>
		[AutoIncrement, PrimaryKey]
		[AutoQueryable]
		[IntegerIdentifier]
		[LinkStructure(structureStyle: LinkStyles.BackReference, fieldName: "Uploads.@rid", relationshipFieldName: "Id")]
		[SortableIndex(10000)]
		[NonAuditable]
		public int Id { get; set; }

		[NonAuditable]
		[LinkStructure(structureStyle: LinkStyles.ObjectLink)]
		public int ProjectId { get; set; }

		[NonAuditable]
		public int DeptId { get; set; }

		/// <summary>
		/// FK to the main entity - such as Bugs.Id, with a matching entity code
		/// </summary>
		[NonAuditable]
		[ForeignKey(typeof(Defect), OnDelete="NO ACTION")] // required for automapping to services
		public int FKId { get; set; }

		/// <summary>
		/// entityCode of the parent entity, which EntityForm is responsible for this
		/// </summary>
		[NonAuditable]
		[LinkStructure(structureStyle: LinkStyles.ObjectLink, objectLinkPropertyName: "EntityName")]
		public string EntityCode { get; set; }

		/// <summary>
		/// desc for the file attachment, which is a FK to attachment lookup table
		/// </summary>
		[NonAuditable]
		public string AttachmentTypeCode { get; set; }

		/// <summary>
		/// Auto-incremented apart from Id, and the first sort column.
		/// </summary>
		[SortableIndex(1000)]
		[AutoIncrement]
		public int Seq { get; set; }
		/// <summary>
		/// Name portion of the filename
		/// </summary>
		[SortableIndex(3000)]
		public string FileName { get; set; }
		/// <summary>
		/// Old legacy field for link
		/// </summary>
		[SortableIndex(4000)]
		public string LinkName { get; set; }

		/// <summary>
		/// Excluded from auditing.
		/// </summary>
		[NonAuditable]//not used and not on web
		public string FileNameZipped { get; set; }

		[SortableIndex(2000)]
		public string Title { get; set; }

		[SortableIndex(4001)]
		public string Comments { get; set; }

		/// <summary>
		/// File format description, as stored in lookup table
		/// </summary>
		[SortableIndex(5000)]
		public string FileFormatCode { get; set; }

		[NonAuditable]
		public DateTime DateCreated { get; set; }

		[NonAuditable]
		public DateTime DateUpdated { get; set; }

		[NonAuditable]
		[QueryResults(filterType: QueryFilterType.Automatic, associatedSourceColumns: "UserName")]
		public int UpdateUserId { get; set; }

		// External
		[NonAuditable]
		public string UserName { get; set; }

		/// <summary>
		/// File is for internal use only and won't be seen in the portal
		/// </summary>
		[NonAuditable]
		public bool IsInternalUseOnly { get; set; }

		[NonAuditable]
		public int? OriginalId { get; set; }

		/// <summary>
		/// Nullable; null means no storage is set for the file.
		/// </summary>
		[NonAuditable]
		public int? StorageId { get; set; }

		/// <summary>
		/// Computed from UploadActions rather than stored, and not keyed on FKId.
		/// </summary>
		[NonAuditable]
		[QueryResults(subQuery: "UploadActions.ActionId", isComputed: true, takeFKId: false)]
		public Guid ActionId { get; set; }

		/// <summary>
		/// Edit and delete permissions sit beside Step as plain flags on each file.
		/// </summary>
		[NonAuditable]
		public string Step { get; set; }

		[NonAuditable]
		public bool AllowEdit { get; set; }

		[NonAuditable]
		public bool AllowDelete { get; set; }

		#endregion
	}
}
