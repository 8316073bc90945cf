/*
 * Request DTO for a PUT that updates one list attachment and returns a FileResponse. It has the
 * same fields as the PATCH request on the same route, so the verb alone decides which DTO
 * ServiceStack binds. Path segments give the project, list manager, list and attachment IDs.
 * TemporaryFileName, FileName, Title, Comments and FileType come in the body, and each is optional
 * in the data contract.
 */
using ralbeRio.Service.Entity.Common.Attributes;
using System.ComponentModel;
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.File.List
{
    [DataContract]
    [Api(Description = "File service")]
    [Route("/ui/projects/{ProjectId}/lists/{ListManagerId}/{Id}/files/{FileId}", "PUT", Summary = "Updates the attachment",
        Notes = "The project with the specified ID must exist. " +
                "The list with the specified ID must exist. " +
                "The authenticating user must have the Update privilege for the Lists.")]
    [EntityCodeSpecificRequestAttribute(EntityCode.List)]
    public class ListFilePutRequest : IRequestDto, IProjectSpecificDto, IListManagerIdDto, IEntityIdSpecificDto<int>,
        IReturn<FileResponse>, ISequentialDto
    {
        /// <summary>
        /// None of the five body strings is required, so any of them may arrive as null after
        /// deserialization.
        /// </summary>
        [DataMember(Name = "TemporaryFileName", IsRequired = false)]
        [Description("The temporary file name")]
        public string TemporaryFileName { get; set; }

        [DataMember(Name = "FileName", IsRequired = false)]
        [Description("The file name")]
        public string FileName { get; set; }

        [DataMember(Name = "Title", IsRequired = false)]
        [Description("The user-friendly name (title) of the attachment")]
        public string Title { get; set; }

        [DataMember(Name = "Comments", IsRequired = false)]
        [Description("Comments for the attachment")]
        public string Comments { get; set; }

        [DataMember(Name = "FileType", IsRequired = false)]
        [Description("The file type")]
        public string FileType { get; set; }

        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "Id of the project the list belongs to", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "ListManagerId", IsRequired = true)]
        [ApiMember(Name = "ListManagerId", Description = "List Manager Id the current list belongs to",
          ParameterType = "path", IsRequired = true)]
        public int ListManagerId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the list to get", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// FileId is required and, together with Id, pins down the attachment. The route also
        /// matches the GET-by-ID and PATCH requests, so the PUT verb is what selects this DTO.
        /// </summary>
        [DataMember(Name = "FileId", IsRequired = true)]
        [ApiMember(Name = "FileId", Description = "The ID of the attachment to update", ParameterType = "path", IsRequired = true)]
        public int FileId { get; set; }

        /// <summary>
        /// Read from the query string as the member ISequentialDto carries; it defaults to false
        /// when absent.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest", IsRequired = false)]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }
}
