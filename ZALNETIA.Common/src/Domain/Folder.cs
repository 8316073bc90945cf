using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Attributes;
using ZALNETIA.Common.Domain.Interface;
using ServiceStack.DataAnnotations;

namespace ZALNETIA.Common.Domain
{
	/// <summary>
	/// Folder is the model object representing the Folders table: a folder of the records of one
	/// entity code in a project, under ParentId (0 for a top folder). FullFolderName is the path
	/// from the top folder.
	/// </summary>
	[OpenApiTag("Folders")]
	public class Folder : IEntity, IIdentifiableEntity<int>, IEntityCodeSpecificEntity, IProjectSpecificDomainEntity, IHasOwner, IHasIsActive,
		IHasDateCreated, IHasDateUpdated, IHasUpdateUser
	{
		[NonAuditable]
		[AutoIncrement, PrimaryKey]
		[AutoQueryable]
		[IntegerIdentifier]
		public int Id { get; set; }

		[NonAuditable]
		public int ProjectId { get; set; }

		[SortableIndex(1000)]
		public string FolderName { get; set; }

		public string Description { get; set; }

		[NonAuditable]
		public string EntityCode { get; set; }

		public bool IsPublic { get; set; }

		public bool IsActive { get; set; }

		public bool IsVersion { get; set; }

		/// <summary>
		/// Visible in every project of the company.
		/// </summary>
		public bool IsCompanyWide { get; set; }

		/// <summary>
		/// Id of the parent folder, 0 for a top folder.
		/// </summary>
		public int ParentId { get; set; }

		public string ParentName { get; set; }

		[NonAuditable]
		public int OwnerUserId { get; set; }

		[NonAuditable]
		public int? DeptId { get; set; }

		[NonAuditable]
		public DateTime DateCreated { get; set; }

		[NonAuditable]
		public DateTime DateUpdated { get; set; }

		[NonAuditable]
		public int UpdateUserId { get; set; }

		// External
		[NonAuditable]
		public string FullFolderName { get; set; }

		[NonAuditable]
		public string UserName { get; set; }

		[NonAuditable]
		public string OwnerName { get; set; }

		[NonAuditable]
		public string NotesDescription { get; set; }
	}
}
