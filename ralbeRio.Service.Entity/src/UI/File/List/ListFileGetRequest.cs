/*
 * Request DTO for a GET that returns the attachments of one list item as a
 * ResponseFilesCollection. The three path segments identify the project, the list manager and the
 * list. There is no FileId, because the request addresses the list's attachments as a whole rather
 * than a single one.
 */
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.File.List
{
    [DataContract]
    [Api(Description = "File service")]
    [Route("/ui/projects/{ProjectId}/lists/{ListManagerId}/{Id}/files", "GET", Summary = "Returns a list of attachments of the list",
        Notes = "The project with the specified ID must exist. " +
                "The authenticating user must have the Read privilege for the Lists.")]
    [EntityCodeSpecificRequestAttribute(EntityCode.List)]
    public class ListFileGetRequest : IRequestDto, IProjectSpecificDto, IListManagerIdDto, IEntityIdSpecificDto<int>, IReturn<ResponseFilesCollection>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "Id of the project the list belongs to", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// ListManagerId picks the list manager that owns list Id. The same path shape also serves
        /// the POST that adds an attachment, and the verb tells the two apart.
        /// </summary>
        [DataMember(Name = "ListManagerId", IsRequired = true)]
        [ApiMember(Name = "ListManagerId", Description = "List Manager Id the current list belongs to",
          ParameterType = "path", IsRequired = true)]
        public int ListManagerId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the list to get", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
    }
}
