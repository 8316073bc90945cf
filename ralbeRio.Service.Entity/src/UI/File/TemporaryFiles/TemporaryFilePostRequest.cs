/*
 * Request DTO for POST /ui/projects/{ProjectId}/temporaryfiles; ProjectId is bound from the path,
 * and IReturn declares FileResponse as the reply type that typed ServiceStack clients get back.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;


namespace ralbeRio.Service.Entity.UI.File.TemporaryFiles
{
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/temporaryfiles", "POST", Summary = "Creates a new temporary file", Notes = "The project with the specified ID must exist. The project with the specified ID must exist. The authenticating user must have rights to access the project.")]
    public class TemporaryFilePostRequest : IRequestDto, IProjectSpecificDto, IReturn<FileResponse>
    {
        /// <summary>
        /// Gets or sets the Id of the project
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", Description = "The Id of the project", IsRequired = true)]
        public Int32 ProjectId { get; set; }

        /// <summary>
        /// File is typed as Object, so this contract fixes no shape for the uploaded content. It
        /// has no ApiMember attribute, so it is not described as a path or query parameter.
        /// </summary>
        [DataMember(Name = "File", IsRequired = true)]
        [Description("The file to be attached")]
        public Object File { get; set; }
    }
}
