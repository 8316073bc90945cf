using System.Runtime.Serialization;

using ServiceStack.ServiceHost;

using ZALNETIA.Common.Constants;

using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.TestRun;

namespace ralbeRio.Service.Entity.UI.RunHistory
{
    /// <summary>
    /// Gets Test Runs to Resume by Test Id, if given. Otherwise, gets the latest run for the logged in user for the provided project. 
    /// If the logged in user is an Admin and there are no run histories for them yet, the whole project will be looked at.
    /// </summary>
    [DataContract]
    [Api(Description = "RunHistory service")]
    [Route("/ui/projects/{ProjectId}/testruns/resume", "GET")]
    [EntityCodeSpecificRequestAttribute(EntityCode.TestRun)]
    public class TestRunToResumeGetRequest : IRequestDto, IProjectSpecificDto, IReturn<TestRunResponseSingle>
    {

        /// <summary>
        /// Requires that this request is into a specific project
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(
        	Name = "ProjectId",
			Description = "Id of the project",
			ParameterType = "path",
			IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Filter based on test id
        /// </summary>
        [DataMember(Name = "TestId")]
        [ApiMember(
        	Name = "TestId",
			ParameterType = "query",
			DataType = "int")]
        public int? TestId { get; set; }

        /// <summary>
        /// Filter based on test set id
        /// </summary>
        [DataMember(Name = "TestSetId")]
        [ApiMember(
        	Name = "TestSetId",
			ParameterType = "query",
			DataType = "int")]
        public int? TestSetId { get; set; }

    }

}
