using ralbeRio.Service.Entity.UI.Note.TestSchedule;
using ralbeRio.Service.Entity.Validation.RequestSpecific.Common;

namespace ralbeRio.Service.Entity.Validation.UI.Note.TestSchedule
{
    public class TestScheduleNoteGetRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestScheduleNoteGetRequest>
    {
    }
}
