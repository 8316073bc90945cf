/*
 * Request DTO for a POST that adds a new attachment to one list item and returns the created
 * FileResponse. There is no FileId in the path, because the attachment does not exist yet. The
 * project, list manager and list IDs come from the route, and the descriptive fields come from the
 * body. The route is the same as the one for the list-attachments GET, and the verb tells the two
 * apart.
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
    [Route("/ui/projects/{ProjectId}/lists/{ListManagerId}/{Id}/files", "POST", Summary = "Adds a new attachment",
        Notes = "The project with the specified ID must exist. " +
                "The list with the specified ID must exist. " +
                "The authenticating user must have the Add privilege for the Lists.")]
    [EntityCodeSpecificRequestAttribute(EntityCode.List)]
    public class ListFilePostRequest : IRequestDto, IProjectSpecificDto, IListManagerIdDto, IEntityIdSpecificDto<int>,
        IReturn<FileResponse>, ISequentialDto
    {
        /// <summary>
        /// TemporaryFileName and FileName set no IsRequired, which leaves the DataMember default of
        /// false, the same value the fields below set explicitly.
        /// </summary>
        [DataMember(Name = "TemporaryFileName")]
        [Description("The temporary file name")]
        public string TemporaryFileName { get; set; }

        [DataMember(Name = "FileName")]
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

        /// <summary>
        /// ProjectId, ListManagerId and Id are all required path segments and together name the
        /// list that receives the new attachment.
        /// </summary>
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
        /// Query flag carried for ISequentialDto; it is false when omitted.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest", IsRequired = false)]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }
}
