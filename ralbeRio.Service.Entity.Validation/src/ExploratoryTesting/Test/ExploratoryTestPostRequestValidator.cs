/*
 * Checks an exploratory test post request: each of its four rules applies only when its property
 * is present, alongside the base validator's rules.
 */
using ralbeRio.Service.Entity.ExploratoryTesting.Test;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.ExploratoryTesting.Test
{
    public class ExploratoryTestPostRequestValidator : ProjectSpecificDtoRequestBaseValidator<ExploratoryTestPostRequest>
    {
        public ExploratoryTestPostRequestValidator()
        {
            this.RuleFor(x => x.Title).Length(1, 255).When(x => NotNullOrWhitespace(x.Title));
            this.RuleFor(x => x.StatusCode).Length(1, 100).When(x => NotNullOrWhitespace(x.StatusCode));
            // Zero is accepted for both SourceTestId and TestConfigId, while a negative value such
            // as -1 fails; null skips the rule.
            this.RuleFor(x => x.SourceTestId).GreaterThanOrEqualTo(0).When(x => x.SourceTestId != null);
            this.RuleFor(x => x.TestConfigId).GreaterThanOrEqualTo(0).When(x => x.TestConfigId != null);
        }
    }
}
