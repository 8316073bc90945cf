/*
 * Validates partial test host updates. Each field is checked only when the request supplies it, so
 * omitted or blank fields are left unvalidated.
 */
using ralbeRio.Service.Entity.UI.TestHost;
using ServiceStack.FluentValidation;


namespace ralbeRio.Service.Entity.Validation.UI.TesHost
{
    public class TestHostPatchRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestHostPatchRequest>
    {
        public TestHostPatchRequestValidator()
        {
            // DeptId
            When(x => x.DeptId.HasValue, () =>
            {
                // A null dept id skips this rule, but a supplied 0 or a negative value fails.
                RuleFor(x => x.DeptId).GreaterThan(0);
            });

            // HostName
            When(x => !string.IsNullOrWhiteSpace(x.HostName), () =>
            {
                // Empty or whitespace-only host names never reach this length rule.
                RuleFor(x => x.HostName).Length(1, 100);
            });

            // Agents
            When(x => !string.IsNullOrWhiteSpace(x.Agents), () =>
            {
                // Non-blank agents text may be up to 2000 characters.
                RuleFor(x => x.Agents).Length(0, 2000);
            });

            // OS
            When(x => !string.IsNullOrWhiteSpace(x.OS), () =>
            {
                RuleFor(x => x.OS).Length(1, 100);
            });
        }
    }
}
