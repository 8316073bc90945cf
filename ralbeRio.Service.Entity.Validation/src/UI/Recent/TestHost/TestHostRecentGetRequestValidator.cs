using ralbeRio.Service.Entity.UI.Recent.TestHost;

namespace ralbeRio.Service.Entity.Validation.UI.Recent.TestHost
{
	/// <summary>
	/// Validator for <see cref="TestHostRecentGetRequest"/>
	/// </summary>
	public class TestHostRecentGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestHostRecentGetRequest>
	{
	}
}
