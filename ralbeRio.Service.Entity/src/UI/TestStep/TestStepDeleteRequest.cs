/*
 * Request DTO for deleting a single step by DELETE on the step's own route, where Id names the
 * test and StepId the step. Unlike the array variant, it also implements ISequentialDto.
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
	[Route("/ui/projects/{ProjectId}/tests/{Id}/steps/{StepId}", "DELETE", Summary = "Delete teststep from test", Notes = "*TestStep service notes*")]
	[EntityCodeSpecificRequest(EntityCode.TestStep)]
	public class TestStepDeleteRequest : IRequestDelete<int>, IRequestById<int>, IEntityIdSpecificDto<int>, IProjectSpecificDto, IReturnVoid, IRelatedTo<TestStep>, ISequentialDto
	{
		[DataMember(Name = "Id", IsRequired = true)]
		[ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
		public int Id { get; set; }

		/// <summary>
		/// StepId selects the step within the test named by Id.
		/// </summary>
		[DataMember(Name = "StepId", IsRequired = true)]
		[ApiMember(Name = "StepId", ParameterType = "path", IsRequired = true)]
		public int StepId { get; set; }

		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }

		/// <summary>
		/// This flag is read from the query string rather than the path, so it stays false when the
		/// caller omits it.
		/// </summary>
		[DataMember(Name = "IsSequentialRequest")]
		[ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
		public bool IsSequentialRequest { get; set; }
	}
}
