/*
 * Adds no rules of its own for the test post-last-selected request, so validation rests wholly on
 * its base class.
 */
using ralbeRio.Service.Entity.UI.LinkedItem.Test;

namespace ralbeRio.Service.Entity.Validation.UI.LinkedItem.Test
{
    public class TestLinkedItemPostLastSelectedRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestLinkedItemPostLastSelectedRequest>
    {
        public TestLinkedItemPostLastSelectedRequestValidator()
        {
        }
    }
}
