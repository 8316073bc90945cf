using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.File.Requirement
{
    /// <summary>
    /// Defines a request to get document of an functional specs with the specifided Name, has the specified ID and belongs to the project with the specified ID.
    /// </summary>
    [DataContract]
    [Route("/ui/projects/{ProjectId}/functionalspecs/{Id}/files/byname/{FileName}", "GET")]
    [Api(Description = "File service")]
    [EntityCodeSpecificRequest(EntityCode.FunctionalSpecs)]
    public class RequirementFileDownloadByFileNameRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>
    {
        /// <summary>
        /// ID of the project to which the requirement belongs
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// ID of the requirement whose attachment to get
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// Name of the attachment which belongs to the project with the specified ID and has the specified Name
        /// </summary>
        [DataMember(Name = "FileName", IsRequired = false)]
        [ApiMember(Name = "FileName", Description = "The Name of the attachment to get", ParameterType = "path", IsRequired = true)]
        public string FileName { get; set; }

        /// <summary>
        /// Indicates whether the file should be downloaded inline (displayed in iFrame) or as an attachment (file will be sent and will download as a file)
        /// </summary>
        [DataMember(Name = "Inline", IsRequired = false)]
        [ApiMember(Name = "Inline", ParameterType = "query", IsRequired = false)]
        public bool Inline { get; set; }

        /// <summary>
        /// Indicates whether thumbnail should be returned. Only applicable to images.
        /// </summary>
        [DataMember(Name = "Thumbnail")]
        [ApiMember(Name = "Thumbnail", ParameterType = "query")]
        public bool Thumbnail { get; set; }

        /// <summary>
        /// Indicates whether file view should be returned. Only applicable to supported formats.
        /// </summary>
        [DataMember(Name = "View")]
        [ApiMember(Name = "View", ParameterType = "query")]
        public bool View { get; set; }
    }
}
