/*
 * Validates creation of a test set item at a given sequence. Seq must be 1 or more, and TestId,
 * assignee and default host must each be zero or greater, with no conditions.
 */
using ServiceStack.FluentValidation;

using AlmeVia.Service.Entity.TestSetItems;

namespace AlmeVia.Service.Entity.Validation.TestSetItem
{
    public class RequestTestSetItemBySeqPostValidator : IdentifiableAndProjectSpecificDtoRequestBaseValidator<RequestTestSetItemBySeqPost>
    {
        public RequestTestSetItemBySeqPostValidator()
        {
            RuleFor(x => x.Seq)
                .GreaterThan(0);
            RuleFor(x => x.TestId)
                .GreaterThanOrEqualTo(0);
            RuleFor(x => x.AssigneeUserId)
                .GreaterThanOrEqualTo(0);
            RuleFor(x => x.DefaultHostId)
                .GreaterThanOrEqualTo(0);
        }
    }
}
