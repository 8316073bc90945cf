/*
 * Request DTO for a PATCH that changes selected fields of one list attachment and returns the
 * updated FileResponse. The path carries the project, list manager, list and attachment IDs. The
 * five string fields travel in the body and are all optional, which lets a client send only the
 * fields named for change. Implementing ISequentialDto adds the IsSequentialRequest query flag.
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
    [Route("/ui/projects/{ProjectId}/lists/{ListManagerId}/{Id}/files/{FileId}", "PATCH", Summary = "Updates the specified fields of an attachment",
        Notes = "The project with the specified ID must exist. " +
                "The list with the specified ID must exist. " +
                "The authenticating user must have the Update privilege for the Lists.")]
    [EntityCodeSpecificRequestAttribute(EntityCode.List)]
    public class ListFilePatchRequest : IRequestDto, IProjectSpecificDto, IListManagerIdDto, IEntityIdSpecificDto<int>,
        IReturn<FileResponse>, ISequentialDto
    {
        /// <summary>
        /// The body fields carry Description attributes rather than ApiMember, so they are
        /// documented without a ParameterType. Any field the client omits deserializes as null.
        /// </summary>
        [DataMember(Name = "TemporaryFileName", IsRequired = false)]
        [Description("The temporary file name")]
        public string TemporaryFileName { get; set; }

        [DataMember(Name = "Title", IsRequired = false)]
        [Description("The user-friendly name (title) of the attachment")]
        public string Title { get; set; }

        [DataMember(Name = "FileType", IsRequired = false)]
        [Description("The file type")]
        public string FileType { get; set; }

        [DataMember(Name = "Comments", IsRequired = false)]
        [Description("Comments for the attachment")]
        public string Comments { get; set; }

        /// <summary>
        /// FileName and FileType are independent strings in this DTO; nothing here links one to the
        /// other.
        /// </summary>
        [DataMember(Name = "FileName", IsRequired = false)]
        [Description("The file name")]
        public string FileName { get; set; }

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
        /// FileId picks the attachment to change. The route template is shared with the GET-by-ID
        /// and PUT requests, and the verb tells them apart.
        /// </summary>
        [DataMember(Name = "FileId", IsRequired = true)]
        [ApiMember(Name = "FileId", Description = "The ID of the attachment to update", ParameterType = "path", IsRequired = true)]
        public int FileId { get; set; }

        /// <summary>
        /// Query flag carried for ISequentialDto; it is false when absent.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest", IsRequired = false)]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }

}
