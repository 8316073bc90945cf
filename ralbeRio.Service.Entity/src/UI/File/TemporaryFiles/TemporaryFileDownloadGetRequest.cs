using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.File.TemporaryFiles
{
    /// <summary>
    /// Downloads a temporary upload before it is attached. TemporaryFileName identifies the stored
    /// content, and FileName sets the name used for the download. Both are path segments, so
    /// neither may contain a slash.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/temporaryfiles/{TemporaryFileName}/{FileName}", "GET")]
    public class TemporaryFileDownloadGetRequest : IRequestDto, IProjectSpecificDto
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

        /// <summary>
        /// Gets or sets a value indicating whether the file is returned inline.
        /// </summary>
        [DataMember(Name = "Inline", IsRequired = true)]
        [ApiMember(Name = "Inline", ParameterType = "query", IsRequired = false)]
        public bool Inline { get; set; }
    }
}
