/*
 * Request DTO for listing the attachments of one item with optional Offset and Limit paging;
 * replies are ResponseFilesCollection. It implements IRequestAll like the defect and department
 * list requests but declares no Filter property.
 */
using System.ComponentModel;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Attributes;
using AlmeVia.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;

namespace AlmeVia.Service.Entity.Files
{
	/// <summary>
	/// The route is the attachment-creation URL without an Id, bound here to GET instead of POST.
	/// </summary>
	[Api("Files Service")]
	[Route("/api/v1/projects/{ProjectId}/{EntityCode}/{EntityId}/files", "GET",
		Summary = "Returns a list of attachments of the specified item",
		Notes = "The authenticating user must have the <i>Read</i> privilege for the entity (<i>Defects</i>, <i>Tests</i> and so on) that contains the attachment.")]
	public class RequestFilesAll :
		IRequestAll,
		IProjectSpecificDto,
		IEmbeddedDto,
		IEntityCodeSpecificDto,
		IReturn<ResponseFilesCollection>
	{
		/// <summary>
		/// EntityId, EntityCode and ProjectId together pick the single item whose attachments are
		/// listed.
		/// </summary>
		[ApiMember(Name = "EntityId", Description = "The ID of the item that has attachments", ParameterType = "path", DataType = "int", IsRequired = true)]
		public int EntityId { get; set; }

		[ApiMember(Name = "EntityCode", Description = "The type of the item that has attachments", ParameterType = "path", DataType = "string", IsRequired = true)]
		public string EntityCode { get; set; }

		[ApiMember(Name = "ProjectId", Description = "The ID of the project that contains the item", ParameterType = "path", DataType = "int", IsRequired = true)]
		public int ProjectId { get; set; }

		/// <summary>
		/// Both paging values are nullable, so omitting one from the query leaves it null; for
		/// example ?Offset=40 with no Limit gives Offset 40 and Limit null.
		/// </summary>
		[ApiMember(Name = "Offset", Description = "The number of attachments to skip before counting the returned attachments", ParameterType = "query", DataType = "int", IsRequired = false)]
		public int? Offset { get; set; }

		[ApiMember(Name = "Limit", Description = "The maximum number of attachments to return", ParameterType = "query", DataType = "int", IsRequired = false)]
		public int? Limit { get; set; }
	}
}
