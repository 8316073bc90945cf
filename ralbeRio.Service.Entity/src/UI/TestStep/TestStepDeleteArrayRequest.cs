/*
 * Request DTO for removing several steps from one test with a single POST. The route supplies the
 * project and test ids, and the body lists the ids of the steps to delete.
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
	[Route("/ui/projects/{ProjectId}/tests/{Id}/deletesteps", "POST", Summary = "Delete teststep from test", Notes = "*TestStep service notes*")]
	[EntityCodeSpecificRequest(EntityCode.TestStep)]
	public class TestStepDeleteArrayRequest : IRequestDelete<int>, IRequestById<int>, IEntityIdSpecificDto<int>, IProjectSpecificDto, IReturnVoid, IRelatedTo<TestStep>
	{
		/// <summary>
		/// Id is the test's id, not a step's, because it fills the tests/{Id} segment of the route.
		/// </summary>
		[DataMember(Name = "Id", IsRequired = true)]
		[ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
		public int Id { get; set; }

		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }

		/// <summary>
		/// The step ids to remove come from the request body, unlike Id and ProjectId, which the
		/// route fills from the path.
		/// </summary>
		[DataMember(Name = "Ids", IsRequired = true)]
		public int[] Ids { get; set; }
	}
}
