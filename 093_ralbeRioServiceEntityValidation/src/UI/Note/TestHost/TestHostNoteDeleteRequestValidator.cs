using ralbeRio.Service.Entity.UI.Note.TestHost;
using ralbeRio.Service.Entity.Validation.RequestSpecific.Common;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.Note.TestHost
{
    public class TestHostNoteDeleteRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestHostNoteDeleteRequest>
    {
        public TestHostNoteDeleteRequestValidator() => RuleFor(x => x.NoteId).GreaterThan(default(int));
    }
}
