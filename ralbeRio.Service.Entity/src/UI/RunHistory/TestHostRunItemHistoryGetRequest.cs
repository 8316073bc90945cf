using System.Runtime.Serialization;

using ServiceStack.ServiceHost;

using ZALNETIA.Common.Constants;

using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;

using ralbeRio.Service.Entity.UI.TestRunItem;

namespace ralbeRio.Service.Entity.UI.RunHistory
{

    /// <summary>
    /// Gets test runs for the given test host
    /// </summary>
    [DataContract]
    [Api(Description = "RunHistory service")]
    [Route("/ui/projects/{ProjectId}/testhosts/{Id}/testrunitems", "GET", Summary = "Returns test run items for the specified test host", Notes = "The project with the specified ID must exist. The test host with the specified ID must exist.")]
    [EntityCodeSpecificRequestAttribute(EntityCode.TestHost)]
    public class TestHostRunItemHistoryGetRequest : IRequestById<int>, IRequestDto, IProjectSpecificDto, IReturn<TestRunItemResponseCollection>
    {

        /// <summary>
        /// Requires that this request is into a specific project
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(
        	Name = "ProjectId",
        	Description = "Id of the project the test runs belongs to",
        	ParameterType = "path", 
        	IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// The Id of the test entity
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(
        	Name = "Id", 
        	Description = "The ID of the test host", 
        	ParameterType = "path", 
        	IsRequired = true)]
        public int Id { get; set; }

    }

}
