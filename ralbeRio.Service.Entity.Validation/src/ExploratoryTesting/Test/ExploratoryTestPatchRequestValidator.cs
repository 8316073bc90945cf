/*
 * Checks a patch request for an exploratory test: Title and StatusCode are length-checked only
 * when supplied, alongside the base validator's rules.
 */
using ralbeRio.Service.Entity.ExploratoryTesting.Test;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.ExploratoryTesting.Test
{
    public class ExploratoryTestPatchRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ExploratoryTestPatchRequest>
    {
        public ExploratoryTestPatchRequestValidator()
        {
            // The length rule runs only when NotNullOrWhitespace(x.Title) holds; otherwise Title
            // is not checked here, and a 256-character Title fails.
            this.RuleFor(x => x.Title).Length(1, 255).When(x => NotNullOrWhitespace(x.Title));
            this.RuleFor(x => x.StatusCode).Length(1, 100).When(x => NotNullOrWhitespace(x.StatusCode));
        }
    }
}
