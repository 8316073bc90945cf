/*
 * Test run group-by-field requests get only the inherited base validator's rules.
 */
using ralbeRio.Service.Entity.UI.Field.GroupBy.TestRun;

namespace ralbeRio.Service.Entity.Validation.UI.Field.GroupBy.TestRun
{
    public class TestRunGroupByFieldGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestRunGroupByFieldGetRequest>
    {
    }
}
