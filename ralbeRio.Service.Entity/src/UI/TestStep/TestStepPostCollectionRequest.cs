/*
 * Request DTO for adding many steps to one test with a single POST to the steps/collection route.
 * The path gives the project and test ids, the body carries a TestStepForAdd array, and the reply
 * is a TestStepCollectionResponse.
 */
namespace ralbeRio.Service.Entity.UI.TestStep
{
	using System.ComponentModel;
	using System.Runtime.Serialization;
	using ralbeRio.Service.Entity.Common.Attributes;
	using ralbeRio.Service.Entity.Common.Interfaces;
	using ZALNETIA.Common.Constants;
	using ZALNETIA.Common.Domain;
	using ServiceStack.ServiceHost;

	[DataContract]
	[Api(Description = "TestStep service")]
	[Route("/ui/projects/{ProjectId}/tests/{Id}/steps/collection", "POST", Summary = "Adds collection of the teststep to test", Notes = "*TestStep service notes*")]
	[EntityCodeSpecificRequest(EntityCode.TestStep)]
	public class TestStepPostCollectionRequest : IRequestPost, IEntityIdSpecificDto<int>, IProjectSpecificDto, IReturn<TestStepCollectionResponse>, IRelatedTo<TestStep>
	{
		[DataMember(Name = "Id", IsRequired = true)]
		[ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
		public int Id { get; set; }

		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }

		/// <summary>
		/// Items is not marked required, unlike Id and ProjectId, so an absent array arrives as
		/// null.
		/// </summary>
		[DataMember(Name = "Items")]
		[Description("An array of the steps for Add operation")]
		public TestStepForAdd[] Items { get; set; }
	}
}
