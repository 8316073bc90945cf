/*
 * Request DTO for updating several steps of one test with a single PATCH. The route supplies the
 * project and test ids, and the body holds one TestStepPatchItem for each step to change.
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
	[Route("/ui/projects/{ProjectId}/tests/{Id}/steps", "PATCH", Summary = "Update teststep in test", Notes = "*TestStep service notes*")]
	[EntityCodeSpecificRequest(EntityCode.TestStep)]
	public class TestStepPatchArrayRequest : IRequestPatch<int>, IRequestById<int>, IEntityIdSpecificDto<int>, IProjectSpecificDto, IReturn<TestStepResponseSingle>, IRelatedTo<TestStep>
	{
		[DataMember(Name = "Id", IsRequired = true)]
		[ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
		public int Id { get; set; }

		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }

		/// <summary>
		/// Each item names its step by its own Id, yet the declared reply type is still a single
		/// TestStepResponseSingle.
		/// </summary>
		[DataMember(Name = "Items", IsRequired = true)]
		public TestStepPatchItem[] Items { get; set; }
	}
}
