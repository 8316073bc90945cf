using ralbeRio.Service.Entity.UI.Recent.TestSet;

namespace ralbeRio.Service.Entity.Validation.UI.Recent.TestSet
{
	/// <summary>
	/// Validator for <see cref="TestSetRecentGetRequest"/>
	/// </summary>
	public class TestSetRecentGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestSetRecentGetRequest>
	{
	}
}
