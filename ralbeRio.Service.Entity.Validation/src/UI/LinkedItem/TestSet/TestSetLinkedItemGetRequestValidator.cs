/*
 * Adds paging checks to the base rules for the test set linked-item get request.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.LinkedItem.TestSet;

namespace ralbeRio.Service.Entity.Validation.UI.LinkedItem.TestSet
{
    public class TestSetLinkedItemGetRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestSetLinkedItemGetRequest>
    {
        public TestSetLinkedItemGetRequestValidator()
        {
            // A missing Limit or Offset skips its rule, and a present one must be 0 or more.
            RuleFor(t => t.Limit).GreaterThanOrEqualTo(0).When(t => t.Limit.HasValue);
            RuleFor(t => t.Offset).GreaterThanOrEqualTo(0).When(t => t.Offset.HasValue);
        }
    }
}
