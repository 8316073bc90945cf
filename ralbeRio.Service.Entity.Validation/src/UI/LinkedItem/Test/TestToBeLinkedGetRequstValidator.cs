/*
 * Adds no rules for the test to-be-linked get request, so only its base class's rules apply.
 */
using ralbeRio.Service.Entity.UI.LinkedItem.Test;

namespace ralbeRio.Service.Entity.Validation.UI.LinkedItem.Test
{
    public class TestToBeLinkedGetRequstValidator : ProjectSpecificDtoRequestBaseValidator<TestToBeLinkedGetRequst>
    {
        public TestToBeLinkedGetRequstValidator()
        {
        }
    }
}
