using System.ComponentModel;
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.TestToken.File
{
    /// <summary>
    /// TestToken file download request class
    /// </summary>
    [DataContract]
    [Api(Description = "TestToken service")]
    [Route("/ui/projects/{ProjectId}/tests/{Id}/tokens/files/{FileName}", "GET",
        Summary = "Returns file stream", Notes = "The project with the specified ID must exist. The test with the specified ID must exist.")]
    [EntityCodeSpecificRequest(EntityCode.TestToken)]
    public class TestTokenFileDownloadRequest : IRequestDto, IEntityIdSpecificDto<int>, IProjectSpecificDto, IAPIKeyDto
    {
        /// <summary>
        /// Gets the project identifier.
        /// </summary>
        /// <value>
        /// The project identifier.
        /// </value>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "Id of the project the test belongs to", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Gets the test identifier.
        /// </summary>
        /// <value>
        /// The test identifier.
        /// </value>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "Id of the test the tokens belong to", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// Gets the name of the file with tokens
        /// </summary>
        /// <value>
        /// The name of the file with tokens
        /// </value>
        [DataMember(Name = "FileName", IsRequired = false)]
        [ApiMember(Name = "FileName", Description = "The Name of the attachment to get", ParameterType = "path", IsRequired = false)]
        public string FileName { get; set; }

        /// <summary>
        /// Gets or sets the API key.
        /// </summary>
        /// <value>
        /// The API key.
        /// </value>
        [DataMember(Name = "APIKey", IsRequired = true)]
        [ApiMember(Name = "APIKey", ParameterType = "query", IsRequired = true)]
        public string APIKey { get; set; }
    }
}
