/*
 * Validates a project-scoped request to create a test configuration, adding field rules to the
 * inherited project checks.
 */
using System;
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.TestConfiguration;

namespace ralbeRio.Service.Entity.Validation.UI.TestConfiguration
{
    public class TestConfigurationPostRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestConfigurationPostRequest>
    {
        public TestConfigurationPostRequestValidator()
        {
            // A blank or whitespace-only Title skips the length check, and any other Title must be
            // at most 255 characters.
            RuleFor(x => x.Title).Length(0, 255).When(x => !string.IsNullOrWhiteSpace(x.Title));
            RuleFor(x => x.FolderId).GreaterThanOrEqualTo(0);
            RuleFor(x => x.OriginalId).GreaterThanOrEqualTo(0);
            RuleFor(x => x.ImportId).GreaterThanOrEqualTo(0);
            RuleFor(x => x.OwnerUserId).GreaterThanOrEqualTo(0);
            // These three fields are checked only when IsCBT is true, and then each must be 1 to
            // 100 characters.
            RuleFor(x => x.OperatingSystem).Length(1, 100).When(x => x.IsCBT);
            RuleFor(x => x.Resolution).Length(1, 100).When(x => x.IsCBT);
            RuleFor(x => x.Browser).Length(1, 100).When(x => x.IsCBT);
        }
    }
}
