/*
 * Adds no rules for the test set post-last-selected request, so validation relies on the base
 * class alone.
 */
using ralbeRio.Service.Entity.UI.LinkedItem.TestSet;

namespace ralbeRio.Service.Entity.Validation.UI.LinkedItem.TestSet
{
    public class TestSetLinkedItemPostLastSelectedRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestSetLinkedItemPostLastSelectedRequest>
    {
        public TestSetLinkedItemPostLastSelectedRequestValidator()
        {
        }
    }
}
