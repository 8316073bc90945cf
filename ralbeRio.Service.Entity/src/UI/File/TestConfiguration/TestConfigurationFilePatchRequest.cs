/*
 * Request DTO for PATCH on a single test configuration attachment, addressed by ProjectId, Id and
 * FileId from the route, with IReturn declaring FileResponse as the reply. The body fields
 * TemporaryFileName, Title, FileType, Comments and FileName carry the values to change. Because
 * they are plain strings, any field left out of the request body stays null.
 */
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
    /// The type also implements ISequentialDto, which pairs with the IsSequentialRequest query flag
    /// further down.
    /// </summary>
    [DataContract]
    [Api(Description = "File service")]
    [Route("/ui/projects/{ProjectId}/testconfigurations/{Id}/files/{FileId}", "PATCH", Summary = "Updates the specified fields of an attachment", Notes = "The project with the specified ID must exist. The test configuration with the specified ID must exist. The authenticating user must have the Update privilege for the TestConfigurations.")]
    [EntityCodeSpecificRequest(EntityCode.TestConfiguration)]
    public class TestConfigurationFilePatchRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<Int32>, IEntityIdSpecificDto, IReturn<FileResponse>, ISequentialDto
    {
		#region - . Data Members (Field Components) .

		/// <summary>
		/// Holds a temporary file name, the same kind of value that the temporaryfiles routes take
		/// in their path.
		/// </summary>
		[DataMember(Name = "TemporaryFileName")]
        [Description("The temporary file name")]
        public string TemporaryFileName { get; set; }
        [DataMember(Name = "Title")]
        [Description("The user-friendly name (title) of the attachment")]
        public string Title { get; set; }
        /// <summary>
        /// FileType is free text; nothing in this type restricts its values.
        /// </summary>
        [DataMember(Name = "FileType")]
        [Description("The file type")]
        public string FileType { get; set; }
        [DataMember(Name = "Comments")]
        [Description("Comments for the attachment")]
        public String Comments { get; set; }

        /// <summary>
        /// Gets or sets the Id of the project the test configuration belongs to
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", Description = "Id of the project the test configuration belongs to", IsRequired = true)]
        public Int32 ProjectId { get; set; }
        /// <summary>
        /// Id is the test configuration, not the attachment; the attachment is picked by FileId.
        /// For a path ending in testconfigurations/7/files/12, Id is 7 and FileId is 12.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", Description = "The ID of the test configuration to get", IsRequired = true)]
        public Int32 Id { get; set; }
        [DataMember(Name = "FileId", IsRequired = true)]
        [ApiMember(Name = "FileId", ParameterType = "path", Description = "The ID of the attachment to update", IsRequired = true)]
        public Int32 FileId { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the request is sequential.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public Boolean IsSequentialRequest { get; set; }

        /// <summary>
        ///  The file name
        /// </summary>
        [DataMember(Name = "FileName")]
        [Description("The file name")]
        public String FileName { get; set; }


        #endregion
    }
}
