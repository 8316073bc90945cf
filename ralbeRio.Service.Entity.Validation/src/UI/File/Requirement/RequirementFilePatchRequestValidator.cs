/*
 * Validates partial updates of a requirement file: FileId must be positive, and Title, Comments
 * and FileName get length limits only when the request supplies them with content.
 */
using ralbeRio.Service.Entity.UI.File.Requirement;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.File.Requirement
{
    public class RequirementFilePatchRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<RequirementFilePatchRequest>
    {
        public RequirementFilePatchRequestValidator()
        {
            this.RuleFor(x => x.FileId).GreaterThan(0);

            this.When(t => t.Title != null && NotNullOrWhitespace(t.Title), () =>
            {
                this.RuleFor(t => t.Title)
                    .Length(1, 255);
            });

            // Comments may run to 8000 characters here, so 8001 fails, while a null Comments value
            // skips the rule entirely.
            this.When(t => t.Comments != null && NotNullOrWhitespace(t.Comments), () =>
            {
                this.RuleFor(t => t.Comments)
                    .Length(0, 8000);
            });

            this.When(t => t.FileName != null && NotNullOrWhitespace(t.FileName), () =>
            {
                this.RuleFor(t => t.FileName)
                    .Length(1, 255);
            });
        }
    }
}
