/*
 * Checks deletion of a test set link: besides the base rules, LinkId must be greater than zero, so
 * 0 is rejected.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.LinkedItem.TestSet;

namespace ralbeRio.Service.Entity.Validation.UI.LinkedItem.TestSet
{
    public class TestSetLinkedItemDeleteRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestSetLinkedItemDeleteRequest>
    {
        public TestSetLinkedItemDeleteRequestValidator()
        {
            RuleFor(x => x.LinkId).GreaterThan(0);
        }
    }
}
