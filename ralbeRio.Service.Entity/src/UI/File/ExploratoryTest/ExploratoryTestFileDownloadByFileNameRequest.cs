/*
 * Request DTO for a GET that returns an attachment of an exploratory test found by its name rather
 * than its numeric ID. FileName comes from the last path segment of the byname route, and three
 * query flags (Inline, Thumbnail and View) shape how the file is returned. Unlike the add and
 * delete requests in this folder, it declares no IReturn type and does not implement
 * ISequentialDto.
 */
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.File.ExploratoryTest
{
    [DataContract]
    [Api(Description = "File service")]
    [Route("/ui/projects/{ProjectId}/exploratorytests/{Id}/files/byname/{FileName}", "GET", Summary = "Returns file stream")]
    [EntityCodeSpecificRequestAttribute(EntityCode.ExploratoryTest)]
    public class ExploratoryTestFileDownloadByFileNameRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project the exploratory test belongs to", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the exploratory test to get", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// The name travels as a path segment, so a client must URL-encode any characters that are
        /// not legal there, such as spaces.
        /// </summary>
        [DataMember(Name = "FileName", IsRequired = false)]
        [ApiMember(Name = "FileName", Description = "The Name of the attachment to get", ParameterType = "path", IsRequired = true)]
        public string FileName { get; set; }

        /// <summary>
        /// Inline, Thumbnail and View are all bound from the query string and stay false when
        /// omitted.
        /// </summary>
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
