/*
 * Requires a test host delete request to carry an id greater than zero, on top of the base rules.
 */
using ralbeRio.Service.Entity.UI.TestHost;
using ServiceStack.FluentValidation;


namespace ralbeRio.Service.Entity.Validation.UI.TesHost
{
    public class TestHostDeleteRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestHostDeleteRequest>
    {
        public TestHostDeleteRequestValidator()
        {
            RuleFor(x => x.Id).GreaterThan(0);
        }
    }
}
