/*
 * Validates test-schedule creation. An optional host id must be positive when present, and the
 * agents, days, time and title strings are length-checked with no condition.
 */
using ralbeRio.Service.Entity.UI.TestSchedule;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.TestSchedule
{
    public class TestSchedulePostRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestSchedulePostRequest>
    {
        public TestSchedulePostRequestValidator()
        {
            When(x => x.HostId.HasValue, () =>
            {
                RuleFor(x => x.HostId)
                    .GreaterThan(0);
            });


            // No blank guard applies here, so an empty agents, days or time string fails its
            // one-character minimum, while an empty title passes.
            RuleFor(x => x.Agents)
                .Length(1, 2000);

            RuleFor(x => x.DaysRun)
                .Length(1, 300);

            RuleFor(x => x.TimeRun)
                .Length(1, 100);

            RuleFor(x => x.Title)
                .Length(0, 255);
        }
    }
}
