/*
 * Checks a partial update of a test's file: the file id must be positive, while title, comments
 * and file name are length-checked only when supplied.
 */
using ralbeRio.Service.Entity.UI.File.Test;
using ralbeRio.Service.Entity.Validation.Common;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.File.Test
{
    public class TestFilePatchRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestFilePatchRequest>
    {
        public TestFilePatchRequestValidator()
        {
            RuleFor(x => x.FileId).GreaterThan(0);
            // A null title, or one NotNullOrWhitespace rejects, skips this check, so omitting it
            // passes; a 256-character title fails.
            RuleFor(t => t.Title).Length(1, 255)
                    .When(t => t.Title != null && BaseValidator<TestFilePatchRequest>.NotNullOrWhitespace(t.Title));
            RuleFor(t => t.Comments).Length(0, 8000)
                    .When(t => t.Comments != null && BaseValidator<TestFilePatchRequest>.NotNullOrWhitespace(t.Comments));
            RuleFor(t => t.FileName).Length(1, 255)
                           .When(t => t.FileName != null && BaseValidator<TestFilePatchRequest>.NotNullOrWhitespace(t.FileName));
        }
    }
}
