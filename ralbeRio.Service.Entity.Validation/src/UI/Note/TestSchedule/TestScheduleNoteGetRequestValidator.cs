/*
 * Declares no rules, so get requests face only the inherited base checks.
 */
using ralbeRio.Service.Entity.UI.Note.TestSchedule;

namespace ralbeRio.Service.Entity.Validation.UI.Note.TestSchedule
{
    public class TestScheduleNoteGetRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestScheduleNoteGetRequest>
    {
    }
}
