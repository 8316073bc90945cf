/*
 * Request DTO for a GET that returns the metadata of one list attachment, declared through IReturn
 * as a FileResponse, rather than the file bytes. All four IDs are required path segments: project,
 * list manager, list and attachment. Its route template is shared with the PATCH and PUT requests,
 * so the HTTP verb alone decides which DTO ServiceStack binds.
 */
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.File.List
{
    [DataContract]
    [Api(Description = "File service")]
    [Route("/ui/projects/{ProjectId}/lists/{ListManagerId}/{Id}/files/{FileId}", "GET", Summary = "Returns information on an attachment",
        Notes = "The project with the specified ID must exist. " +
                "The list with the specified ID must exist. " +
                "The authenticating user must have the Read privilege for the Lists.")]
    [EntityCodeSpecificRequestAttribute(EntityCode.List)]
    public class ListFileGetByIdRequest : IRequestDto, IProjectSpecificDto, IListManagerIdDto, IEntityIdSpecificDto<int>, IReturn<FileResponse>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project the list belongs to", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "ListManagerId", IsRequired = true)]
        [ApiMember(Name = "ListManagerId", Description = "List Manager Id the current list belongs to",
          ParameterType = "path", IsRequired = true)]
        public int ListManagerId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the list to get", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// FileId is the last path segment here. The download route differs from this one by adding
        /// the file name as one more segment after it.
        /// </summary>
        [DataMember(Name = "FileId", IsRequired = true)]
        [ApiMember(Name = "FileId", Description = "The ID of the attachment to get", ParameterType = "path", IsRequired = true)]
        public int FileId { get; set; }
    }    
}
