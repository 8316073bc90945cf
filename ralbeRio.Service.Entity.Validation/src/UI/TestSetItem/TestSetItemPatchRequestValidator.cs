/*
 * Validates a partial update of a test set item. TestSetItemId must be above 0, and each optional
 * field is checked only when it is supplied, so a null value skips its rule.
 */
using ralbeRio.Service.Entity.UI.TestSetItem;
using ralbeRio.Service.Entity.Validation.Common;
using ServiceStack.FluentValidation;


namespace ralbeRio.Service.Entity.Validation.UI.TestSetItem
{
    public class TestSetItemPatchRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestSetItemPatchRequest>
    {
        public TestSetItemPatchRequestValidator()
        {
            RuleFor(x => x.TestSetItemId).GreaterThan(0);
            RuleFor(x => x.TestId).GreaterThan(0).When(x => x.TestId.HasValue);
            RuleFor(x => x.AssigneeUserId).GreaterThanOrEqualTo(0).When(x => x.AssigneeUserId.HasValue);
            RuleFor(x => x.DefaultHostId).GreaterThanOrEqualTo(0).When(x => x.DefaultHostId.HasValue);
            // Seq must be at least 1 here, while the post validator in this document also accepts
            // 0.
            RuleFor(x => x.Seq).GreaterThan(0).When(x => x.Seq.HasValue);
        }
    }
}
