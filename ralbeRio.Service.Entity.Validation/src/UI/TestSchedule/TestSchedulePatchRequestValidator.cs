/*
 * Validates partial test-schedule updates. Each text field is length-checked only when it carries
 * non-whitespace content, so omitted, empty or blank fields pass untouched.
 */
using ralbeRio.Service.Entity.UI.TestSchedule;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.TestSchedule
{
    public class TestSchedulePatchRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestSchedulePatchRequest>
    {
        public TestSchedulePatchRequestValidator()
        {
            // Agents may be up to 2000 characters, days up to 300 and time up to 100, so a
            // 2001-character agents string fails.
            When(x => !string.IsNullOrWhiteSpace(x.Agents), () =>
            {
                RuleFor(x => x.Agents)
                    .Length(1, 2000);
            });

            When(x => !string.IsNullOrWhiteSpace(x.DaysRun), () =>
            {
                RuleFor(x => x.DaysRun)
                    .Length(1, 300);
            });

            When(x => !string.IsNullOrWhiteSpace(x.TimeRun), () =>
            {
                RuleFor(x => x.TimeRun)
                    .Length(1, 100);
            });

            // Because the guard already excludes blank titles, the effective range here is 1 to
            // 255 characters.
            When(x => !string.IsNullOrWhiteSpace(x.Title), () =>
            {
                RuleFor(x => x.Title)
                    .Length(0, 255);
            });
        }
    }
}
