/*
 * Request DTO for listing a test's steps by GET. The route gives the project and test ids,
 * optional paging values come from the query string, and the reply is a
 * TestStepCollectionResponse.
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
	[Route("/ui/projects/{ProjectId}/tests/{Id}/steps", "GET", Summary = "Get teststeps from test", Notes = "*TestStep service notes*")]
	[EntityCodeSpecificRequest(EntityCode.TestStep)]
	public class TestStepGetAllByTestIdRequest : IRequestAll, IEntityIdSpecificDto<int>, IProjectSpecificDto, IReturn<TestStepCollectionResponse>, IRelatedTo<TestStep>
	{
		[DataMember(Name = "Id", IsRequired = true)]
		[ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
		public int Id { get; set; }

		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }

		/// <summary>
		/// Offset is nullable, so an absent query value stays null and can be told apart from an
		/// explicit zero.
		/// </summary>
		[DataMember]
		[ApiMember(ParameterType = "query")]
		public int? Offset { get; set; }

		/// <summary>
		/// Limit works the same way: it is null when omitted rather than 0.
		/// </summary>
		[DataMember]
		[ApiMember(ParameterType = "query")]
		public int? Limit { get; set; }

		/// <summary>
		/// This query flag defaults to false when it is omitted.
		/// </summary>
		[DataMember(Name = "SaveSettings")]
		[ApiMember(Name = "SaveSettings", ParameterType = "query")]
		public bool SaveSettings { get; set; }
	}
}
