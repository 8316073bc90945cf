/*
 * Item shape for one step in an add-collection body. It has no data contract attributes, and its
 * Seq and CallToTestId are plain ints.
 */
namespace ralbeRio.Service.Entity.UI.TestStep
{
	using System.Collections.Generic;
	using ralbeRio.Service.Entity.Common.Interfaces;

	public class TestStepForAdd : IRequestDto
	{
		public bool IsStoppedOnFail { get; set; }

		public string Step { get; set; }

		public string ExpectedResult { get; set; }

		public int Seq { get; set; }

		public int CallToTestId { get; set; }

		public string StepCriteria { get; set; }

		public Dictionary<string, string> TestParams { get; set; }
	}
}
