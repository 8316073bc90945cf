using System.ComponentModel;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.File.Defect
{
    /// <summary>
    /// Creates a new temporary file. The project with the specified ID must exist.
    /// The project with the specified ID must exist.
    /// The authenticating user must have rights to access the project.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/temporaryfiles", "POST", Summary = "Creates a new temporary file", Notes = "The project with the specified ID must exist. The project with the specified ID must exist. The authenticating user must have rights to access the project.")]
    public class DefectFileTemporaryFilesPostRequest : IRequestDto, IProjectSpecificDto, IReturn<FileResponse>
    {
        /// <summary>
        /// The file to be attached
        /// </summary>
        [DataMember(Name = "File", IsRequired = true)]
        [Description("The file to be attached")]
        public object File { get; set; }

        /// <summary>
        /// The Id of the project
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }
}
