/*
 * Checks a partial update of a test step's file: the file id must be positive, while title,
 * comments and file name are length-checked only when given.
 */
using ralbeRio.Service.Entity.UI.File.TestStep;
using ralbeRio.Service.Entity.Validation.Common;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.File.TestStep
{
    public class TestStepFilePatchRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestStepFilePatchRequest>
    {
        public TestStepFilePatchRequestValidator()
        {
            RuleFor(x => x.FileId).GreaterThan(0);
            // A null title, or one NotNullOrWhitespace rejects, skips this check, so an omitted
            // title passes, while a 256-character title fails.
            RuleFor(t => t.Title).Length(1, 255)
                    .When(t => t.Title != null && BaseValidator<TestStepFilePatchRequest>.NotNullOrWhitespace(t.Title));
            RuleFor(t => t.Comments).Length(0, 8000)
                    .When(t => t.Comments != null && BaseValidator<TestStepFilePatchRequest>.NotNullOrWhitespace(t.Comments));
            RuleFor(t => t.FileName).Length(1, 255)
                           .When(t => t.FileName != null && BaseValidator<TestStepFilePatchRequest>.NotNullOrWhitespace(t.FileName));
        }
    }
}
