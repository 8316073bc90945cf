/*
 * Validates a test host group-by-field request using only the inherited base rules.
 */
using ralbeRio.Service.Entity.UI.Field.GroupBy.TestHost;

namespace ralbeRio.Service.Entity.Validation.UI.Field.GroupBy.TestHost
{
    public class TestHostGroupByFieldGetRequestValidator
        : ProjectSpecificDtoRequestBaseValidator<TestHostGroupByFieldGetRequest>
    {
    }
}
