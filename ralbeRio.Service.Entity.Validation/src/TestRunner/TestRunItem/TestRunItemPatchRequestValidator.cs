/*
 * Validates a partial update of a test run item: TestRunItemId must always be positive, while the
 * other fields are checked only when supplied.
 */
using ralbeRio.Service.Entity.TestRunner.TestRunItem;
using ralbeRio.Service.Entity.Validation.Common;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.TestRunner.TestRunItem
{
    public class TestRunItemPatchRequestValidator:ProjectSpecificDtoRequestBaseValidator<TestRunItemPatchRequest>
    {
        public TestRunItemPatchRequestValidator()
        {
            // A null or whitespace-only code skips this check; otherwise it must be 1 to 100
            // characters, so 101 fails.
            RuleFor(x => x.StatusCode).Length(1, 100).WithMessage(MessagesForValidators.StatusCodeFieldMessage)
                .When(x => NotNullOrWhitespace(x.StatusCode));
            // A null value passes, but a supplied 0 fails.
            RuleFor(x => x.Seq).GreaterThan(0).When(x => x.Seq.HasValue);
            RuleFor(x => x.TestId).GreaterThan(0).When(x => x.TestId.HasValue);
            RuleFor(x => x.TestRunItemId).GreaterThan(0);
        }
    }
}
