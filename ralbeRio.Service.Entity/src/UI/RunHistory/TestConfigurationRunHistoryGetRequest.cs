using System.Runtime.Serialization;

using ServiceStack.ServiceHost;

using ZALNETIA.Common.Constants;

using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.Common.Attributes;

using ralbeRio.Service.Entity.UI.TestRun;

namespace ralbeRio.Service.Entity.UI.RunHistory
{
	/// <summary>
	/// Gets Test Runs associated with the given Test Configuration Id
	/// </summary>
    [DataContract]
    [Api(Description = "RunHistory service")]
    [Route("/ui/projects/{ProjectId}/testconfigurations/{Id}/testruns", "GET", 
    	Summary = "Returns test runs for the specified test configuration", 
    	Notes = "The project with the specified ID must exist. The test configuration with the specified ID must exist.")]
    [EntityCodeSpecificRequestAttribute(EntityCode.TestConfiguration)]
    public class TestConfigurationRunHistoryGetRequest : IRequestById<int>, IRequestDto, IProjectSpecificDto, IReturn<TestRunResponseCollection>
	{

		/// <summary>
		/// Requires that this request is into a specific project
		/// </summary>
		[DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(
        	Name = "ProjectId",
        	Description = "Id of the project the test configuration belongs to",
			ParameterType = "path",
			IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// The Id of the test entity
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(
        	Name = "Id",
        	Description = "The ID of the test configuration", 
        	ParameterType = "path",
			IsRequired = true)]
        public int Id { get; set; }

    }
	
}
