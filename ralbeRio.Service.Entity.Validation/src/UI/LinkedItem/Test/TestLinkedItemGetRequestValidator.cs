/*
 * Adds paging checks to the base rules for the test linked-item get request.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.LinkedItem.Test;

namespace ralbeRio.Service.Entity.Validation.UI.LinkedItem.Test
{
    internal class TestLinkedItemGetRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestLinkedItemGetRequest>
    {
        public TestLinkedItemGetRequestValidator()
        {
            // Each bound is checked only when it is set, so null passes, 0 passes and -1 fails.
            RuleFor(t => t.Limit).GreaterThanOrEqualTo(0).When(t => t.Limit.HasValue);
            RuleFor(t => t.Offset).GreaterThanOrEqualTo(0).When(t => t.Offset.HasValue);
        }
    }
}
