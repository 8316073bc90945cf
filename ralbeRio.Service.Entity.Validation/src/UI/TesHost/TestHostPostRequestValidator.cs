/*
 * Unlike the patch rules, test host creation checks every field without a presence guard. The dept
 * id must be above zero, host name and OS must be 1–100 characters, and agents may be up to 2000
 * characters.
 */
using ralbeRio.Service.Entity.UI.TestHost;
using ServiceStack.FluentValidation;


namespace ralbeRio.Service.Entity.Validation.UI.TesHost
{
    public class TestHostPostRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestHostPostRequest>
    {
        public TestHostPostRequestValidator()
        {
            RuleFor(x => x.DeptId).GreaterThan(0);
            RuleFor(x => x.HostName).Length(1, 100);
            RuleFor(x => x.Agents).Length(0, 2000);
            RuleFor(x => x.OS).Length(1, 100);
        }
    }
}
