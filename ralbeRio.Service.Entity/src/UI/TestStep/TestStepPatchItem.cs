/*
 * One entry of a bulk step update. Its Id picks the step, and every other member is nullable or a
 * reference type, so a field left out of the body arrives as null rather than as a default value.
 */
namespace ralbeRio.Service.Entity.UI.TestStep
{
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Runtime.Serialization;
	using ralbeRio.Service.Entity.Common.Interfaces;

	public class TestStepPatchItem : IRequestDto
	{
		/// <summary>
		/// This field is nullable, so omitting it yields null rather than false.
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

		[DataMember(Name = "ScriptSourceId")]
		public int? ScriptSourceId { get; set; }

		/// <summary>
		/// Id is the only member marked required, and it selects the step the item applies to.
		/// </summary>
		[DataMember(Name = "Id", IsRequired = true)]
		public int Id { get; set; }

		/// <summary>
		/// Seq is null when the body leaves it out, not 0.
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
