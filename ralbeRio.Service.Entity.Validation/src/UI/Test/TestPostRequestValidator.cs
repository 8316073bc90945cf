/*
 * Validates test post requests: the title and status code must be non-blank text under length
 * caps, and the id and count fields must not be negative.
 */
using ralbeRio.Service.Entity.UI.Test;
using ralbeRio.Service.Entity.Validation.Common;


namespace ralbeRio.Service.Entity.Validation.UI.Test
{
    public class TestPostRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestPostRequest>
    {
        public TestPostRequestValidator()
        {
            RuleFor(x => x.Title).Must(NotNullOrWhitespace).WithMessage(MessagesForValidators.TitleFieldMessage);
            // Runs only on non-blank titles, so a blank title reports just the title message
            // rather than a second length error.
            RuleFor(x => x.Title).Length(1, 255).When(x => NotNullOrWhitespace(x.Title));

            RuleFor(x => x.StatusCode).Must(NotNullOrWhitespace).WithMessage(MessagesForValidators.StatusCodeFieldMessage);
            RuleFor(x => x.StatusCode).Length(1, 100).When(x => NotNullOrWhitespace(x.StatusCode));

            RuleFor(x => x.FolderId).GreaterThanOrEqualTo(0);
            RuleFor(x => x.AssigneeUserId).GreaterThanOrEqualTo(0);
            RuleFor(x => x.OriginalId).GreaterThanOrEqualTo(0);
            RuleFor(x => x.ImportId).GreaterThanOrEqualTo(0);
            RuleFor(x => x.ScriptSourceId).GreaterThanOrEqualTo(0);
            RuleFor(x => x.IterationCnt).GreaterThanOrEqualTo(0);
            // Null skips this check; 0 or more passes.
            RuleFor(x => x.DefaultHostId).GreaterThanOrEqualTo(0).When(x => x.DefaultHostId.HasValue);

        }
    }
}
