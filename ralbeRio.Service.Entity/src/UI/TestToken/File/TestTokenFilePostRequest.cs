using System.ComponentModel;
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.TestToken.File
{
    /// <summary>
    /// TestToken POST request class
    /// </summary>
    [DataContract]
    [Api(Description = "TestToken service")]
    [Route("/ui/projects/{ProjectId}/tests/{Id}/tokens/files", "POST", 
        Summary = "Adds test token from file",Notes = "The project with the specified ID must exist. The test with the specified ID must exist.")]
    [EntityCodeSpecificRequest(EntityCode.TestToken)]
    public class TestTokenFilePostRequest : IRequestDto, IEntityIdSpecificDto<int>, IProjectSpecificDto, IReturn<TestTokenFileResponse>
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
        /// Gets or sets the temporary file name.
        /// </summary>
        /// <value>
        /// The temporary file name.
        /// </value>
        [DataMember(Name = "TemporaryFileName")]
        [Description("The temporary file name")]
        public string TemporaryFileName { get; set; }

        /// <summary>
        /// Gets or sets the file name.
        /// </summary>
        /// <value>
        /// The file name.
        /// </value>
        [DataMember(Name = "FileName")]
        [Description("The file name")]
        public string FileName { get; set; }
    }
}
