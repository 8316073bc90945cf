/*
 * Defines the GET request that returns information about the token file of a test, with both ids
 * taken from the route. Its route ends in the literal segment info under the same tokens/files
 * path that TestTokenFileDownloadRequest uses with a {FileName} variable, so changing either path
 * can change which request a URL reaches.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.TestToken.File
{
    /// <summary>
    /// IReturn declares TestTokenFileResponse, which is the same response type
    /// TestTokenFilePostRequest declares.
    /// </summary>
    [DataContract]
    [Api(Description = "TestToken service")]
    [Route("/ui/projects/{ProjectId}/tests/{Id}/tokens/files/info", "GET", 
        Summary = "Returns information about file with tokens",Notes = "The project with the specified ID must exist. The test with the specified ID must exist.")]
    [EntityCodeSpecificRequest(EntityCode.TestToken)]
    public class TestTokenFileInfoGetRequest : IRequestDto, IEntityIdSpecificDto<int>, IProjectSpecificDto, IReturn<TestTokenFileResponse>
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
    }
}
