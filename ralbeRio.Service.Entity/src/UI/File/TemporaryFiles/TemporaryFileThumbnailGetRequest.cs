using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.File.TemporaryFiles
{
    /// <summary>
    /// Thumbnail of a temporary upload. The fixed "/thumbnail" suffix keeps this route apart from
    /// the plain download route that has the same first segments.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/temporaryfiles/{TemporaryFileName}/{FileName}/thumbnail", "GET")]
    public class TemporaryFileThumbnailGetRequest : IRequestDto, IProjectSpecificDto
    {

        /// <summary>
        /// Gets or sets the Id of the project
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Gets the name of the temporary file.
        /// </summary>
        [DataMember(Name = "TemporaryFileName", IsRequired = true)]
        [ApiMember(Name = "TemporaryFileName", ParameterType = "path", IsRequired = true)]
        public string TemporaryFileName { get; set; }

        /// <summary>
        /// Gets the name of the file.
        /// </summary>
        [DataMember(Name = "FileName", IsRequired = true)]
        [ApiMember(Name = "FileName", ParameterType = "path", IsRequired = true)]
        public string FileName { get; set; }
    }
}
