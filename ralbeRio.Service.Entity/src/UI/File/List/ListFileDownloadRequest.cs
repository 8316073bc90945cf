/*
 * Request DTO for a GET that returns one attachment of a list item as a file stream. The route
 * nests the project, a list manager, the list Id, the attachment FileId and a trailing FileName,
 * and ServiceStack fills each property from its own path segment. Inline, Thumbnail and View come
 * from the query string and default to false. Like the exploratory-test download by name, it
 * declares no IReturn type.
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
    [Route("/ui/projects/{ProjectId}/lists/{ListManagerId}/{Id}/files/{FileId}/{FileName}", "GET", Summary = "Returns file stream")]
    [EntityCodeSpecificRequestAttribute(EntityCode.List)]
    public class ListFileDownloadRequest : IRequestDto, IProjectSpecificDto, IListManagerIdDto, IEntityIdSpecificDto<int>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project the list belongs to", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// ListManagerId is the path level between the project and the list Id and is read through
        /// IListManagerIdDto; the exploratory-test routes have no such level.
        /// </summary>
        [DataMember(Name = "ListManagerId", IsRequired = true)]
        [ApiMember(Name = "ListManagerId", Description = "List Manager Id the current list belongs to",
          ParameterType = "path", IsRequired = true)]
        public int ListManagerId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the list to get", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        [DataMember(Name = "FileId", IsRequired = true)]
        [ApiMember(Name = "FileId", Description = "The ID of the attachment to get", ParameterType = "path", IsRequired = true)]
        public int FileId { get; set; }

        /// <summary>
        /// FileName is the trailing path segment after FileId. It is marked optional in both
        /// attributes, while FileId stays required.
        /// </summary>
        [DataMember(Name = "FileName", IsRequired = false)]
        [ApiMember(Name = "FileName", Description = "The Name of the attachment to get", ParameterType = "path", IsRequired = false)]
        public string FileName { get; set; }

        [DataMember(Name = "Inline", IsRequired = false)]
        [ApiMember(Name = "Inline", ParameterType = "query", IsRequired = false)]
        public bool Inline { get; set; }

        [DataMember(Name = "Thumbnail")]
        [ApiMember(Name = "Thumbnail", ParameterType = "query")]
        public bool Thumbnail { get; set; }

        [DataMember(Name = "View")]
        [ApiMember(Name = "View", ParameterType = "query")]
        public bool View { get; set; }
    }

}
