/*
 * Carries one automation attachment back to the client. The V1 GET, POST, PUT and PATCH attachment
 * requests in this namespace all declare it as their return type, so a property changed here
 * changes what each of those endpoints reports. The class has no logic: each member is an
 * auto-implemented property, and its ApiMember attribute only describes it for API metadata.
 */
using System;
using AlmeVia.Service.Entity.Common.Attributes;
using AlmeVia.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using ZALNETIA.Common;

namespace AlmeVia.Service.Entity.Automations.Attachments.V1
{
	public class ResponseAutomationAttachmentSingle : IResponseDto
	{
		/// <summary>
		/// FileName, Link and FileFormatCode are marked required in the metadata, but nothing in
		/// the class enforces that, so an unassigned one stays null.
		/// </summary>
		[ApiMember(Name = "FileName", Description = "The file name.", ParameterType = "body", DataType = "string", IsRequired = true)]
		public string FileName
		{
			get;
			set;
		}

		[ApiMember(Name = "Link", Description = "The URL or UNC path", ParameterType = "body", DataType = "string", IsRequired = true)]
		public string Link
		{
			get;
			set;
		}

		[ApiMember(Name = "FileFormatCode", Description = "File Format Code", ParameterType = "body", DataType = "string", IsRequired = true)]
		public string FileFormatCode
		{
			get;
			set;
		}

		[ApiMember(Name = "Comments", Description = "Comments to the attachment. Can include HTML markup", ParameterType = "path", DataType = "string", IsRequired = false)]

		public string Comments
		{
			get;
			set;
		}

		/// <summary>
		/// DateCreated and DateUpdated are non-nullable DateTime values, so one left unassigned
		/// holds DateTime.MinValue.
		/// </summary>
		[ApiMember(Name = "DateCreated", Description = "The date and time when the attachment was created", ParameterType = "body", DataType = "string", IsRequired = true)]
		public DateTime DateCreated
		{
			get;
			set;
		}

		[ApiMember(Name = "DateUpdated", Description = "The date and time the attachment was last updated", ParameterType = "body", DataType = "string", IsRequired = true)]
		public DateTime DateUpdated
		{
			get;
			set;
		}

		/// <summary>
		/// UpdateUserId is a plain int and reads 0 when the response is built without it.
		/// </summary>
		[ApiMember(Name = "UpdateUserId", Description = "The ID of the user who last updated the attachment", ParameterType = "body", DataType = "int", IsRequired = true)]
		public int UpdateUserId
		{
			get;
			set;
		}

		[ApiMember(Name = "UserName", Description = "The name of the user who last updated the attachment", ParameterType = "body", DataType = "string", IsRequired = true)]
		public string UserName
		{
			get;
			set;
		}
	}
}
