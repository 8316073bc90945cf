/*
 * Carries a GET request that streams a list entry's attachment chosen by file name instead of by
 * ID. The literal byname segment keeps this route apart from ID-based file routes. ProjectId,
 * ListManagerId, Id and FileName fill from the path, while Inline, Thumbnail and View are optional
 * query flags. For example, GET /ui/projects/5/lists/2/17/files/byname/report.pdf?Inline=true sets
 * FileName to report.pdf and Inline to true.
 */
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.UI.File.List
{
    [DataContract]
    [Api(Description = "File service")]
    [Route("/ui/projects/{ProjectId}/lists/{ListManagerId}/{Id}/files/byname/{FileName}", "GET", Summary = "Returns file stream")]
    [EntityCodeSpecificRequest(EntityCode.List)]
    public class ListFileDownloadByFileNameRequest : IRequestDto, IProjectSpecificDto, IListManagerIdDto, IEntityIdSpecificDto<int>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project the list belongs to", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "ListManagerId", IsRequired = true)]
        [ApiMember(Name = "ListManagerId", Description = "List Manager Id the current list belongs to", ParameterType = "path", IsRequired = true)]
        public int ListManagerId { get; set; }

        [DataMember(Name="Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the list to get", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// FileName fills a single path segment, so a name containing a slash no longer matches
        /// this template.
        /// </summary>
        [DataMember(Name = "FileName", IsRequired = false)]
        [ApiMember(Name = "FileName", Description = "The Name of the attachment to get",ParameterType = "path", IsRequired = true)]
        public string FileName { get; set; }

        [DataMember(Name = "Inline", IsRequired = false)]
        [ApiMember(Name = "Inline", ParameterType = "query", IsRequired = false)]
        public bool Inline { get; set; }

        /// <summary>
        /// Each flag is false when absent from the query string.
        /// </summary>
        [DataMember(Name = "Thumbnail")]
        [ApiMember(Name = "Thumbnail", ParameterType = "query")]
        public bool Thumbnail { get; set; }

        [DataMember(Name = "View")]
        [ApiMember(Name = "View", ParameterType = "query")]
        public bool View { get; set; }
    }
}
