/*
 * Validates a partial update. Each field is checked only when it is supplied, so omitted fields
 * pass, and the inherited entity-id and project rules still apply.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.Test;

namespace ralbeRio.Service.Entity.Validation.UI.Test
{
    public class TestPatchRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestPatchRequest>
    {
        public TestPatchRequestValidator()
            : base()
        {
            // A blank or whitespace title skips the length rule entirely. A supplied title must be
            // 1 to 255 characters long, so 256 fails.
            When(x => NotNullOrWhitespace(x.Title), () => RuleFor(x => x.Title).Length(1, 255));
            When(x => NotNullOrWhitespace(x.StatusCode), () => RuleFor(x => x.StatusCode).Length(1, 100));
            // Nullable numbers are checked only when they have a value: null is left unvalidated,
            // 0 passes and -1 fails.
            When(x => x.Version.HasValue, () => RuleFor(x => x.Version).GreaterThanOrEqualTo(0));
            When(x => x.FolderId.HasValue, () => RuleFor(x => x.FolderId).GreaterThanOrEqualTo(0));
            When(x => x.AssigneeUserId.HasValue, () => RuleFor(x => x.AssigneeUserId).GreaterThanOrEqualTo(0));
            When(x => x.OriginalId.HasValue, () => RuleFor(x => x.OriginalId).GreaterThanOrEqualTo(0));
            When(x => x.ImportId.HasValue, () => RuleFor(x => x.ImportId).GreaterThanOrEqualTo(0));
            When(x => x.ScriptSourceId.HasValue, () => RuleFor(x => x.ScriptSourceId).GreaterThanOrEqualTo(0));
            When(x => x.IterationCnt.HasValue, () => RuleFor(x => x.IterationCnt).GreaterThanOrEqualTo(0));
            When(x => x.DefaultHostId.HasValue, () => RuleFor(x => x.DefaultHostId).GreaterThanOrEqualTo(0));
        }
    }
}
