/*
 * Checks a full replacement of a test's file: a positive file id, comments of at most 8000
 * characters and a file name of 1 to 255.
 */
using ralbeRio.Service.Entity.UI.File.Test;
using ralbeRio.Service.Entity.Validation.Common;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.File.Test
{
    public class TestFilePutRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestFilePutRequest>
    {
        public TestFilePutRequestValidator()
        {
            RuleFor(x => x.FileId).GreaterThan(0);
            RuleFor(t => t.Comments).Length(0, 8000);
            RuleFor(t => t.FileName).Length(1, 255).WithMessage(MessagesForValidators.FileNameFieldMessage);
        }
    }
}
