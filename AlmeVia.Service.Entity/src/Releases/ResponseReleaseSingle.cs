using System;
using System.Collections.Generic;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Attributes;
using AlmeVia.Service.Entity.Common.Interfaces;
using ServiceStack.DataAnnotations;
using ServiceStack.ServiceHost;

namespace AlmeVia.Service.Entity.Releases
{
	/// <summary>
	/// Release record as returned by the releases service, with folder, owner, dates, status,
	/// custom fields and permissions.
	/// </summary>
	[Api("Releases Service")]
	public class ResponseReleaseSingle : IResponseDto, IIdentifiableDto, IProjectSpecificDto, IAclGroupDto, ICustomFieldsDto, IHasFolderDto
	{
		/// <summary>
		/// The id of the Release
		/// </summary>
		[ApiMember(Name = "Id", Description = "Unique identifier of the release", ParameterType = "body", DataType = "int")]
		public int Id { get; set; }

		/// <summary>
		/// The Id of the project that the Release is associated with
		/// </summary>
		[ApiMember(Name = "ProjectId", Description = "The ID of the project that contains the release", ParameterType = "body", DataType = "int")]
		public int ProjectId { get; set; }

		/// <summary>
		/// The Id of the release's folder
		/// </summary>
		[ApiMember(Name = "FolderId", Description = "The ID of the folder containing the release, or 0 if the release is not in any folder", ParameterType = "body", DataType = "int")]
		public int? FolderId { get; set; }

		/// <summary>
		/// The name of the release's folder
		/// </summary>
		[ApiMember(Name = "FolderName", Description = "The name of the folder containing the release", ParameterType = "body", DataType = "string")]
		public string FolderName { get; set; }

		/// <summary>
		/// The Id of the Release this Release belongs to
		/// </summary>
		[ApiMember(Name = "ReleaseId", Description = "The ID of the release that current release belongs to", ParameterType = "body", DataType = "int")]
		public int ReleaseId { get; set; }

		/// <summary>
		/// The Id of the release's parent release
		/// </summary>
		[ApiMember(Name = "ParentId", Description = "The ID of the release's parent", ParameterType = "body", DataType = "int")]
		public int ParentId { get; set; }

		/// <summary>
		/// The Release Type of the release (Major, Minor, Service Pack, etc.)
		/// </summary>
		[ApiMember(Name = "ReleaseType", Description = "The type of the release", ParameterType = "body", DataType = "string")]
		public string ReleaseType { get; set; }

		/// <summary>
		/// The Release title (or name)
		/// </summary>
		[ApiMember(Name = "Title", Description = "The release title (name)", ParameterType = "body", DataType = "string")]
		public string Title { get; set; }

		/// <summary>
		/// The descripiton of the Release
		/// </summary>
		[ApiMember(Name = "Description", Description = "Long description of the release", ParameterType = "body", DataType = "string")]
		public string Description { get; set; }

		/// <summary>
		/// The Id of the release iteration's owner
		/// </summary>
		[ApiMember(Name = "OwnerUserId", Description = "The ID of the release's owner user", ParameterType = "body", DataType = "int")]
		public int OwnerUserId { get; set; }

		/// <summary>
		/// The Id of the release iteration's assignee
		/// </summary>
		[ApiMember(Name = "AssigneeUserId", Description = "The ID of the release's assignee user", ParameterType = "body", DataType = "int")]
		public int AssigneeUserId { get; set; }

		/// <summary>
		/// Specifies whether the release has auto adjust estimated dates
		/// </summary>
		[ApiMember(Name = "IsAutoAdjustEstDates", Description = "Specifies whether the release has auto adjust estimated dates", ParameterType = "body", DataType = "bool")]
		public bool IsAutoAdjustEstDates { get; set; }

		/// <summary>
		/// The date that the release was created
		/// </summary>
		[ApiMember(Name = "DateCreated", Description = "The date and time when the release was created", ParameterType = "body", DataType = "Date")]
		public DateTime DateCreated { get; set; }

		/// <summary>
		/// The date that the release was last updated
		/// </summary>
		[ApiMember(Name = "DateUpdated", Description = "The date and time when the release was last updated", ParameterType = "body", DataType = "Date")]
		public DateTime DateUpdated { get; set; }

		/// <summary>
		/// The Id of the release iteration's creator
		/// </summary>
		[ApiMember(Name = "CreateUserId", Description = "The ID of the user who created the release", ParameterType = "body", DataType = "int")]
		public int CreateUserId { get; set; }

		/// <summary>
		/// The Id of the release iteration's updator
		/// </summary>
		[ApiMember(Name = "UpdateUserId", Description = "The ID of the last user who updated the release", ParameterType = "body", DataType = "int")]
		public int UpdateUserId { get; set; }

		/// <summary>
		/// Specifies whether this is an active iteration
		/// </summary>
		[ApiMember(Name = "IsActive", Description = "Specifies whether the release is active", ParameterType = "body", DataType = "bool")]
		public bool IsActive { get; set; }

		/// <summary>
		/// The status of the release
		/// </summary>
		[ApiMember(Name = "StatusCode", Description = "The status code of the release", ParameterType = "body", DataType = "string")]
		public string StatusCode { get; set; }

		/// <summary>
		/// The estimated start date for the release
		/// </summary>
		[ApiMember(Name = "EstStartDate", Description = "Estimated start date for working on the release", ParameterType = "body", DataType = "DateTime")]
		public DateTime? EstStartDate { get; set; }

		/// <summary>
		/// The estimated finish date for the release
		/// </summary>
 		[ApiMember(Name = "EstFinishDate", Description = "Estimated finish date for working on the release", ParameterType = "body", DataType = "DateTime")] 
		public DateTime? EstFinishDate { get; set; }

		/// <summary>
		/// Release sequence number
		/// </summary>
		[ApiMember(Name = "SeqNum", Description = "Number of release in sequence", ParameterType = "body", DataType = "int")]
		public int SeqNum { get; set; }

		/// <summary>
		/// ID of the release's spreadsheet import identifier (0 if not imported)
		/// </summary>
		[ApiMember(Name = "ImportId", Description = "The ID of the import session, in which the release was imported. If the release was created in product, the property is 0", ParameterType = "body", DataType = "int")]
		public int ImportId { get; set; }

		/// <summary>
		/// The parent release name
		/// </summary>
		[ApiMember(Name = "ParentName", Description = "The name of the release's parent", ParameterType = "body", DataType = "string")]
		public string ParentName { get; set; }

		/// <summary>
		/// The last updated user name
		/// </summary>
		[ApiMember(Name = "UpdatedUserName", Description = "The name of the last user who updated the release, in the Lastname, Firstname format", ParameterType = "body", DataType = "string")]
		public string UpdatedUserName { get; set; }

		/// <summary>
		/// The create user name
		/// </summary>
		[ApiMember(Name = "CreatedUserName", Description = "The name of the user who created the release, in the Lastname, Firstname format", ParameterType = "body", DataType = "string")]
		public string CreatedUserName { get; set; }

		/// <summary>
		/// The number of attached files
		/// </summary>
		[ApiMember(Name = "NbrFiles", Description = "The number of files attached to the release", ParameterType = "body", DataType = "int")]
		public int NbrFiles { get; set; }

		/// <summary>
		/// The number of notes
		/// </summary>
		[ApiMember(Name = "NbrNotes", Description = "The number of notes attached to the release", ParameterType = "body", DataType = "int")]
		public int NbrNotes { get; set; }

		/// <summary>
		/// An array of custom field types and values
		/// </summary>
		[CustomFields] 
		[ApiMember(Name = "CustomFields", Description = "An array of objects that describe custom fields and their values", ParameterType = "body", DataType = "Array", IsRequired = false)]
		public IEnumerable<CustomField> CustomFields { get; set; }

		/// <summary>
		/// Carries the caller's permissions on this release; unlike the other members it has no
		/// ApiMember attribute, so it is left out of the documented contract.
		/// </summary>
		public Permissions __permissions { get; set; }
	}


}
