using System.ComponentModel;
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.TestToken
{
    /// <summary>
    /// TestToken delete request class
    /// </summary>
    [DataContract()]
    [Api(Description = "TestToken service")]
    [Route("/ui/projects/{ProjectId}/tests/{Id}/tokens", "DELETE", Summary = "Deletes the test's token", Notes = "*TestToken service notes*")]
    [EntityCodeSpecificRequest(EntityCode.TestToken)]
    public class TestTokenDeleteRequest : IRequestDto, IEntityIdSpecificDto<int>, IProjectSpecificDto
    {
        /// <summary>
        /// Gets or sets id 
        /// </summary>
        /// <value>
        /// The id 
        /// </value>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets project id 
        /// </summary>
        /// <value>
        /// The project id 
        /// </value>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }
}
