/*
 * Request DTO for listing the attachments of one test configuration. GET
 * /ui/projects/{ProjectId}/testconfigurations/{Id}/files binds both IDs from the path, and IReturn
 * declares ResponseFilesCollection as the reply type. Unlike the single-file requests, it carries
 * no FileId, so the route addresses the whole collection.
 */
using System;
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.File.TestConfiguration
{
    /// <summary>
    /// EntityCodeSpecificRequest tags the request with EntityCode.TestConfiguration, the same code
    /// the other test configuration file requests use.
    /// </summary>
    [DataContract]
    [Api(Description = "File service")]
    [Route("/ui/projects/{ProjectId}/testconfigurations/{Id}/files", "GET", Summary = "Returns a list of attachments of the test configuration", Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for the TestConfigurations.")]
	[EntityCodeSpecificRequest(EntityCode.TestConfiguration)]
    public class TestConfigurationFileGetRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<Int32>, IEntityIdSpecificDto, IReturn<ResponseFilesCollection>
    {
		#region - . Data Members (Field Components) .
		/// <summary>
        ///     Gets or sets the Id of the project the test configuration belongs to
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", Description = "Id of the project the test configuration belongs to", IsRequired = true)]
        public Int32 ProjectId { get; set; }
        /// <summary>
        ///     Gets or sets the ID of the test configuration to get
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", Description = "The ID of the test configuration to get", IsRequired = true)]
        public Int32 Id { get; set; }
		#endregion
	}
}
