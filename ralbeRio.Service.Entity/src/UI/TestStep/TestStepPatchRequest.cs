/*
 * Request DTO for updating one step by PATCH on the step's route. The path fixes ProjectId, the
 * test's Id and the step's StepId, and the body carries the fields to change. The editable fields
 * match TestStepPatchItem and are nullable or reference typed, so an omitted field reaches the
 * handler as null instead of a default such as false or zero. The reply type is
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
	[Route("/ui/projects/{ProjectId}/tests/{Id}/steps/{StepId}", "PATCH", Summary = "Update teststep in test", Notes = "*TestStep service notes*")]
	[EntityCodeSpecificRequest(EntityCode.TestStep)]
	public class TestStepPatchRequest : IRequestPatch<int>, IRequestById<int>, IEntityIdSpecificDto<int>, IProjectSpecificDto, IReturn<TestStepResponseSingle>, IRelatedTo<TestStep>
	{
		/// <summary>
		/// This is a bool? rather than the plain bool used by TestStepPostRequest, so a missing
		/// value can be told apart from false.
		/// </summary>
		[DataMember(Name = "IsStoppedOnFail")]
		[Description("Specifies whether the test will stop if the step fails")]
		public bool? IsStoppedOnFail { get; set; }

		[DataMember(Name = "Step")]
		[Description("Describes instructions for a tester to follow during the step")]
		public string Step { get; set; }

		[DataMember(Name = "ExpectedResult")]
		[Description("Describes the expected outcome of the actions a tester performs during the step")]
		public string ExpectedResult { get; set; }

		/// <summary>
		/// ScriptSourceId is accepted here but does not appear in TestStepPostRequest.
		/// </summary>
		[DataMember(Name = "ScriptSourceId")]
		public int? ScriptSourceId { get; set; }

		[DataMember(Name = "Id", IsRequired = true)]
		[ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
		public int Id { get; set; }

		/// <summary>
		/// StepId picks the step, and Id picks the test that owns it.
		/// </summary>
		[DataMember(Name = "StepId", IsRequired = true)]
		[ApiMember(Name = "StepId", ParameterType = "path", IsRequired = true)]
		public int StepId { get; set; }

		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }

		/// <summary>
		/// Seq is nullable here, whereas adding a step takes a plain int Seq that becomes 0 when
		/// omitted.
		/// </summary>
		[DataMember(Name = "Seq")]
		[Description("Sequence of the step")]
		public int? Seq { get; set; }

		[DataMember(Name = "CallToTestId")]
		[Description("The ID of the test to call")]
		public int? CallToTestId { get; set; }

		[DataMember(Name = "StepCriteria")]
		[Description("StepCriteria")]
		public string StepCriteria { get; set; }

		[DataMember(Name = "TestParams")]
		[Description("Represents a dictionary of parameter's values accessed by names")]
		public Dictionary<string, string> TestParams { get; set; }
	}
}
