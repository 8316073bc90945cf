/*
 * Request DTOs that address an attachment by its file name rather than its numeric ID. The base
 * holds the project, entity code, owning item ID and FileName path fields, and GET and DELETE
 * subclasses bind the same URL template. Each subclass declares its own Id to satisfy
 * IIdentifiableDto, even though the template has no Id segment.
 */
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Attributes;
using AlmeVia.Service.Entity.Common.Interfaces;
using IIdentifiableDto = AlmeVia.Service.Entity.Common.Interfaces.IIdentifiableDto;

namespace AlmeVia.Service.Entity.Files
{
	[Api("Files Service")]
	public class RequestFileByNameBase :
		IProjectSpecificDto,
		IEmbeddedDto,
		IEntityCodeSpecificDto
	{
		[ApiMember(Name = "ProjectId",
			 Description = "Id of a project.",
			 ParameterType = "path",
			 DataType = "int",
			 IsRequired = true)]
		public int ProjectId { get; set; }

		[ApiMember(Name = "EntityId",
			 Description = "Parent entity id.",
			 ParameterType = "path",
			 DataType = "int",
			 IsRequired = true)]
		public int EntityId { get; set; }

		[ApiMember(Name = "EntityCode",
			 Description = "EntityCode of entity.",
			 ParameterType = "path",
			 DataType = "string",
			 IsRequired = true)]
		public string EntityCode { get; set; }

		/// <summary>
		/// ApiMember is declared twice, each with its own Verb, so the metadata documents FileName
		/// for both the GET and the DELETE route.
		/// </summary>
		[ApiMember(Name = "FileName",
			 Description = "File name.",
			 ParameterType = "path",
			 DataType = "string",
			 IsRequired = true,
			 Verb = "GET")]
		[ApiMember(Name = "FileName",
			 Description = "File name.",
			 ParameterType = "path",
			 DataType = "string",
			 IsRequired = true,
			 Verb = "DELETE")]
		public string FileName { get; set; }
	}

	[Route("/api/v1/projects/{ProjectId}/{EntityCode}/{EntityId}/files/{FileName}",
		 "GET",
		 Summary = "Get the file by name.")]
	public class RequestFileByName : RequestFileByNameBase, IReturn<ResponseFileSingle>, IIdentifiableDto
	{
		/// <summary>
		/// Id exists to satisfy IIdentifiableDto; the route template has no {Id} segment, so path
		/// binding does not set it and it keeps the default 0 unless filled from elsewhere.
		/// </summary>
		public int Id { get; set; }
	}

	[Route("/api/v1/projects/{ProjectId}/{EntityCode}/{EntityId}/files/{FileName}",
		 "DELETE",
		 Summary = "Delete file by name")]
	public class RequestFileByNameDelete : RequestFileByNameBase, IIdentifiableDto
	{
		public int Id { get; set; }
	}
}
