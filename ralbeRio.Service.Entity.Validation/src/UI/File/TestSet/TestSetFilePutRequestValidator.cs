/*
 * Checks a full file update on top of the base validator's rules. FileId must be positive,
 * Comments may hold at most 8000 characters and FileName 1–255. Unlike the patch validator, these
 * rules always apply.
 */
using ralbeRio.Service.Entity.UI.File.TestSet;
using ralbeRio.Service.Entity.Validation.Common;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.File.TestSet
{
    /// <summary>
    /// Validator for <see cref="TestSetFilePutRequest"/>.
    /// </summary>
    public class TestSetFilePutRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestSetFilePutRequest>
    {
        /// <summary>
        /// Implements the <see cref="TestSetFilePutRequestValidator"/> class.
        /// </summary>
        public TestSetFilePutRequestValidator()
        {
            // A FileId of 0 or below is rejected.
            RuleFor(x => x.FileId)
                .GreaterThan(0);

            // The lower bound of 0 leaves only the 8000-character maximum.
            RuleFor(t => t.Comments)
                .Length(0, 8000);

            // An empty name fails the lower bound of 1 and is reported with the shared message.
            RuleFor(t => t.FileName)
                .Length(1, 255)
                .WithMessage(MessagesForValidators.FileNameFieldMessage);
        }
    }
}
