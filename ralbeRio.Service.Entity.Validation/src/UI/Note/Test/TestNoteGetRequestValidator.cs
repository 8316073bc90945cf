/*
 * Validator for test note list requests; it adds no rules, so only the base-class checks run.
 */
using ralbeRio.Service.Entity.UI.Note.Test;

namespace ralbeRio.Service.Entity.Validation.UI.Note.Test
{
    public class TestNoteGetRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestNoteGetRequest>
    {
        public TestNoteGetRequestValidator()
        {

        }
    }
}
