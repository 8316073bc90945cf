/*
 * Requires a test host get-by-id request to carry an id greater than zero, on top of the base
 * rules.
 */
using ralbeRio.Service.Entity.UI.TestHost;
using ServiceStack.FluentValidation;


namespace ralbeRio.Service.Entity.Validation.UI.TesHost
{
    public class TestHostGetByIdRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestHostGetByIdRequest>
    {
        public TestHostGetByIdRequestValidator()
        {
            RuleFor(x => x.Id).GreaterThan(0);
        }
    }
}
