/*
 * Validates a partial update of one test set item. Seq must be positive and TestId non-negative,
 * while assignee and default host are checked only when their flags report a value.
 */
using ServiceStack.FluentValidation;

using AlmeVia.Service.Entity.TestSetItems;

namespace AlmeVia.Service.Entity.Validation.TestSetItem
{
    public class RequestTestSetItemBySeqPatchValidator : IdentifiableAndProjectSpecificDtoRequestBaseValidator<RequestTestSetItemBySeqPatch>
    {
        public RequestTestSetItemBySeqPatchValidator()
        {
            RuleFor(x => x.Seq)
                .GreaterThan(0);
            RuleFor(x => x.TestId)
                .GreaterThanOrEqualTo(0);
            // Skipped when the flag is false, whatever the property holds.
            RuleFor(x => x.AssigneeUserId)
                .GreaterThanOrEqualTo(0)
                .When(x => x.AssigneeUserIdHasValue);
            RuleFor(x => x.DefaultHostId)
                .GreaterThanOrEqualTo(0)
                .When(x => x.DefaultHostIdHasValue);
        }
    }
}
