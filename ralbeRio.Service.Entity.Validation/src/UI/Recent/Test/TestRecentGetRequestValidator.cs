using ralbeRio.Service.Entity.UI.Recent.Test;

namespace ralbeRio.Service.Entity.Validation.UI.Recent.Test
{
	/// <summary>
	/// Validator for <see cref="TestRecentGetRequest"/>
	/// </summary>
	public class TestRecentGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestRecentGetRequest>
	{
	}
}
