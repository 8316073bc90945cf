/*
 * Reply DTO describing one attachment and the item it belongs to, together with its title,
 * comments, timestamps and last updater. It is the declared return type of the single-attachment
 * GET, POST, PUT and PATCH requests and the element type of ResponseFilesCollection.
 */
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Attributes;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.Files
{
	using ServiceStack.ServiceHost;
	using System;
	using System.ComponentModel;

	/// <summary>
	/// Implementing IEmbeddedDto and IEntityCodeSpecificDto, like the file requests, identifies the
	/// owner with the same EntityId and EntityCode pair on both sides.
	/// </summary>
	public class ResponseFileSingle : IEmbeddedDto, IEntityCodeSpecificDto, IResponseDto, IIdentifiableDto
	{
		[ApiMember(Name = "Id", Description = "The unique identifier of the file", ParameterType = "body", DataType = "int", IsRequired = true)]
		public int Id { get; set; }

		/// <summary>
		/// EntityId refers to the owning item, whereas Id above identifies the attachment itself.
		/// </summary>
		[ApiMember(Name = "EntityId", Description = "The ID of the entity (a release, defect and so on) that contains the attachment", ParameterType = "body", DataType = "string", IsRequired = true)]
		public int EntityId { get; set; }

		[ApiMember(Name = "EntityCode", Description = "The entity code of the entity to which the file is attached", ParameterType = "body", DataType = "string", IsRequired = true)]
		public string EntityCode { get; set; }

		[ApiMember(Name = "AttachmentTypeCode", Description = "The file name, URL or UNC path", ParameterType = "body", DataType = "string", IsRequired = true)]
		public string AttachmentTypeCode { get; set; }

		/// <summary>
		/// FileName may hold a file name, a URL or a UNC path, so it need not point to a local
		/// file.
		/// </summary>
		[ApiMember(Name = "FileName", Description = "The file name, URL or UNC path", ParameterType = "body", DataType = "string", IsRequired = true)]
		public string FileName { get; set; }

		[ApiMember(Name = "Title", Description = "The user-friendly name (title) of the attachment", ParameterType = "body", DataType = "string", IsRequired = true)]
		public string Title { get; set; }

		[ApiMember(Name = "Comments", Description = "Comments for the attachment", ParameterType = "body", DataType = "string", IsRequired = true)]
		public string Comments { get; set; }

		/// <summary>
		/// DateCreated and DateUpdated are plain DateTime values; this type does not state whether
		/// they are local or UTC.
		/// </summary>
		[ApiMember(Name = "DateCreated", Description = "The date and time when the attachment was created", ParameterType = "body", DataType = "string", IsRequired = true)]
		public DateTime DateCreated { get; set; }

		[ApiMember(Name = "DateUpdated", Description = "The date and time the attachment was last updated", ParameterType = "body", DataType = "string", IsRequired = true)]
		public DateTime DateUpdated { get; set; }

		/// <summary>
		/// UpdateUserId and UserName both refer to the user who last updated the attachment, not
		/// necessarily the one who created it.
		/// </summary>
		[ApiMember(Name = "UpdateUserId", Description = "The ID of the user who last updated the attachment", ParameterType = "body", DataType = "int", IsRequired = true)]
		public int UpdateUserId { get; set; }

		[ApiMember(Name = "UserName", Description = "The name of the user who last updated the attachment", ParameterType = "body", DataType = "string", IsRequired = true)]
		public string UserName { get; set; }
	}
}
