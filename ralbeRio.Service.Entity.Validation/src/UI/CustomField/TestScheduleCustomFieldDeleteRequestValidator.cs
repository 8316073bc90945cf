/*
 * Applies the shared custom-field delete validation to test schedule requests, with no rules of
 * its own.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.CustomField.TestSchedule;
namespace ralbeRio.Service.Entity.Validation.UI.CustomField
{
    public class TestScheduleCustomFieldDeleteRequestValidator : CustomFieldDeleteValidator<TestScheduleCustomFieldDeleteRequest>
    {
    }
}
