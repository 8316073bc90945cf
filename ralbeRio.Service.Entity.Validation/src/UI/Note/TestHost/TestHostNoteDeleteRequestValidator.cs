/*
 * Validates test host note delete requests: inherited base rules plus NoteId greater than 0, so 0
 * or negative ids fail.
 */
using ralbeRio.Service.Entity.UI.Note.TestHost;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.Note.TestHost
{
    public class TestHostNoteDeleteRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestHostNoteDeleteRequest>
    {
        public TestHostNoteDeleteRequestValidator() => RuleFor(x => x.NoteId).GreaterThan(default(int));
    }
}
