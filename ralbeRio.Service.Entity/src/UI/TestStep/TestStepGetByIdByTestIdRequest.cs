/*
 * Request DTO for fetching one step of a test by GET, with every key taken from the path:
 * ProjectId, the test's Id and the step's StepId. The reply is a single TestStepResponseSingle.
 */
namespace ralbeRio.Service.Entity.UI.TestStep
{
	using System.Runtime.Serialization;
	using ralbeRio.Service.Entity.Common.Attributes;
	using ralbeRio.Service.Entity.Common.Interfaces;
	using ZALNETIA.Common.Constants;
	using ZALNETIA.Common.Domain;
	using ServiceStack.ServiceHost;

	[DataContract]
	[Api(Description = "TestStep service")]
	[Route("/ui/projects/{ProjectId}/tests/{Id}/steps/{StepId}", "GET", Summary = "Get teststep from test", Notes = "*TestStep service notes*")]
	[EntityCodeSpecificRequest(EntityCode.TestStep)]
	public class TestStepGetByIdByTestIdRequest : IRequestById<int>, IEntityIdSpecificDto<int>, IProjectSpecificDto, IReturn<TestStepResponseSingle>, IRelatedTo<TestStep>
	{
		[DataMember(Name = "Id", IsRequired = true)]
		[ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
		public int Id { get; set; }

		/// <summary>
		/// StepId identifies the step, while Id identifies the test that contains it.
		/// </summary>
		[DataMember(Name = "StepId", IsRequired = true)]
		[ApiMember(Name = "StepId", ParameterType = "path", IsRequired = true)]
		public int StepId { get; set; }

		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }
	}
}
