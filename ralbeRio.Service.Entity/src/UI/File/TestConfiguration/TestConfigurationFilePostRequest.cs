using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.File.TestConfiguration
{
    /// <summary>
    /// Adds an attachment to a test configuration. The content is first uploaded through the
    /// temporaryfiles endpoint, and the TemporaryFileName it returns is passed here, so the upload
    /// must happen before this call. Add privilege is needed.
    /// </summary>
    [DataContract]
    [Api(Description = "File service")]
    [Route("/ui/projects/{ProjectId}/testconfigurations/{Id}/files", "POST", Summary = "Adds a new attachment", Notes = "The project with the specified ID must exist. The test configuration with the specified ID must exist. The authenticating user must have the Add privilege for the TestConfigurations.")]
    [EntityCodeSpecificRequest(EntityCode.TestConfiguration)]
    public class TestConfigurationFilePostRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<Int32>, IEntityIdSpecificDto, IReturn<FileResponse>, ISequentialDto
    {
		#region - . Data Members (Field Components) .

		/// <summary>
		/// Name returned by TemporaryFilePostRequest for the uploaded content. Without it there is
		/// no file content to attach.
		/// </summary>
		[DataMember(Name = "TemporaryFileName")]
        [Description("The temporary file name")]
        public String TemporaryFileName { get; set; }

        /// <summary>
        /// The file name
        /// </summary>
        [DataMember(Name = "FileName")]
        [Description("The file name")]
        public String FileName { get; set; }

        /// <summary>
        /// The title of the file (friendly name).
        /// </summary>
        [DataMember(Name = "Title")]
        [Description("The user-friendly name (title) of the attachment")]
        public String Title { get; set; }

        /// <summary>
        /// The comments of the file.
        /// </summary>
        [DataMember(Name = "Comments")]
        [Description("Comments for the attachment")]
        public String Comments { get; set; }

        /// <summary>
        /// The file type e.g. excel, word, etc.
        /// </summary>
        [DataMember(Name = "FileType")]
        [Description("The file type")]
        public String FileType { get; set; }

        /// <summary>
        /// Gets or sets the Id of the project the test configuration belongs to
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", Description = "Id of the project the test configuration belongs to", IsRequired = true)]
        public Int32 ProjectId { get; set; }
        /// <summary>
        /// ID of the test configuration that receives the new attachment. It comes from the path.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", Description = "The ID of the test configuration to get", IsRequired = true)]
        public Int32 Id { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the request is sequential.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public Boolean IsSequentialRequest { get; set; }

        #endregion
    }
}
