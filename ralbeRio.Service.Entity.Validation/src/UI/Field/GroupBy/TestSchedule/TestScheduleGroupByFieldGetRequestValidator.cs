using ralbeRio.Service.Entity.UI.Field.GroupBy.TestSchedule;

namespace ralbeRio.Service.Entity.Validation.UI.Field.GroupBy.TestSchedule
{
    /// <summary>
    /// Validation of fields to get grouping values
    /// </summary>
    public class TestScheduleGroupByFieldGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestScheduleGroupByFieldGetRequest>
    {
        /// <summary>
        /// /// Constructor
        /// </summary>
        public TestScheduleGroupByFieldGetRequestValidator()
        {
            // Nothing to validate;
        }
    }
}
