/*
 * Minimal step shape that holds only a sequence number and a called test id.
 */
namespace ralbeRio.Service.Entity.UI.TestStep
{
	using ralbeRio.Service.Entity.Common.Interfaces;

	public class TestStepForCheckRecursion : IRequestDto
	{
		public int Seq { get; set; }

		public int CallToTestId { get; set; }
	}
}
