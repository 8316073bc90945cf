/*
 * Checks a new test set item. TestId must be above 0, the optional assignee and host ids are
 * checked only when supplied, and Seq may be 0 or more.
 */
using ralbeRio.Service.Entity.UI.TestSetItem;
using ralbeRio.Service.Entity.Validation.Common;
using ServiceStack.FluentValidation;


namespace ralbeRio.Service.Entity.Validation.UI.TestSetItem
{
    public class TestSetItemPostRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestSetItemPostRequest>
    {
        public TestSetItemPostRequestValidator()
        {
            RuleFor(x => x.TestId).GreaterThan(0);
            RuleFor(x => x.AssigneeUserId).GreaterThanOrEqualTo(0).When(x => x.AssigneeUserId.HasValue);
            RuleFor(x => x.DefaultHostId).GreaterThanOrEqualTo(0).When(x => x.DefaultHostId.HasValue);
            RuleFor(x => x.Seq).GreaterThanOrEqualTo(0);
        }
    }
}
