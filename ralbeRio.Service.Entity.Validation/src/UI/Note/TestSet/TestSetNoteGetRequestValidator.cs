/*
 * Validator for test set note list requests that adds no rules, leaving only the base-class
 * checks.
 */
using ralbeRio.Service.Entity.UI.Note.TestSet;

namespace ralbeRio.Service.Entity.Validation.UI.Note.TestSet
{
    public class TestSetNoteGetRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestSetNoteGetRequest>
    {
        public TestSetNoteGetRequestValidator()
        {

        }
    }
}
