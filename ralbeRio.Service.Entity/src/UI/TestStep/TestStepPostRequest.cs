/*
 * Request DTO for adding one step to a test by POST on the steps route. ProjectId and the test's
 * Id come from the path, IsSequentialRequest comes from the query string, and the step fields come
 * from the body. Its value-typed fields are a plain bool and plain ints, so omitted ones arrive as
 * false or zero rather than null, unlike in the patch request. The reply type is
 * TestStepResponseSingle.
 */
namespace ralbeRio.Service.Entity.UI.TestStep
{
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Runtime.Serialization;
	using ralbeRio.Service.Entity.Common.Attributes;
	using ralbeRio.Service.Entity.Common.Interfaces;
	using ZALNETIA.Common.Constants;
	using ZALNETIA.Common.Domain;
	using ServiceStack.ServiceHost;

	[DataContract]
	[Api(Description = "TestStep service")]
	[Route("/ui/projects/{ProjectId}/tests/{Id}/steps", "POST", Summary = "Add teststep to test", Notes = "*TestStep service notes*")]
	[EntityCodeSpecificRequest(EntityCode.TestStep)]
	public class TestStepPostRequest : IRequestPost, IEntityIdSpecificDto<int>, IProjectSpecificDto, IReturn<TestStepResponseSingle>, IRelatedTo<TestStep>, ISequentialDto
	{
		/// <summary>
		/// A body without this field yields false.
		/// </summary>
		[DataMember(Name = "IsStoppedOnFail")]
		[Description("Specifies whether the test will stop if the step fails")]
		public bool IsStoppedOnFail { get; set; }

		[DataMember(Name = "Step")]
		[Description("Describes instructions for a tester to follow during the step")]
		public string Step { get; set; }

		[DataMember(Name = "ExpectedResult")]
		[Description("Describes the expected outcome of the actions a tester performs during the step")]
		public string ExpectedResult { get; set; }

		[DataMember(Name = "Id", IsRequired = true)]
		[ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
		public int Id { get; set; }

		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }

		/// <summary>
		/// Seq is a plain int, so a body without it yields 0.
		/// </summary>
		[DataMember(Name = "Seq")]
		[Description("Sequence of the step")]
		public int Seq { get; set; }

		/// <summary>
		/// CallToTestId is also 0 when omitted.
		/// </summary>
		[DataMember(Name = "CallToTestId")]
		[Description("The ID of the test to call")]
		public int CallToTestId { get; set; }

		[DataMember(Name = "StepCriteria")]
		[Description("StepCriteria")]
		public string StepCriteria { get; set; }

		[DataMember(Name = "TestParams")]
		[Description("Represents a dictionary of parameter's values accessed by names")]
		public Dictionary<string, string> TestParams { get; set; }

		/// <summary>
		/// This flag comes from the query string and is false unless the caller sets it.
		/// </summary>
		[DataMember(Name = "IsSequentialRequest")]
		[ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
		public bool IsSequentialRequest { get; set; }
	}
}
