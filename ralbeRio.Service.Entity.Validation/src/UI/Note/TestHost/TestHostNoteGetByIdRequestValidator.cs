/*
 * Validates test host note get-by-id requests: base rules apply, and NoteId must exceed 0,
 * rejecting an unset id.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.Note.TestHost;

namespace ralbeRio.Service.Entity.Validation.UI.Note.TestHost
{
    public class TestHostNoteGetByIdRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestHostNoteGetByIdRequest>
    {
        public TestHostNoteGetByIdRequestValidator() => RuleFor(x => x.NoteId).GreaterThan(default(int));
    }
}
