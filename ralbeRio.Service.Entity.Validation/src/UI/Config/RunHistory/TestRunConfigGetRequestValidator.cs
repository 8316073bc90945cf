/*
 * Validates test run config fetch requests with only the project-specific base rules; this class
 * adds none.
 */
namespace ralbeRio.Service.Entity.Validation.UI.Config.RunHistory
{
    public class TestRunConfigGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<Service.Entity.UI.Config.RunHistory.TestRunConfigGetRequest>
    {
        public TestRunConfigGetRequestValidator() : base()
        {

        }
    }
}
