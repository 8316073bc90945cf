using ralbeRio.Service.Entity.UI.Recent.TestConfiguration;

namespace ralbeRio.Service.Entity.Validation.UI.Recent.TestConfiguration
{
	/// <summary>
	/// Validator for <see cref="TestConfigurationRecentGetRequest"/>
	/// </summary>
	public class TestConfigurationRecentGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestConfigurationRecentGetRequest>
	{
	}
}
