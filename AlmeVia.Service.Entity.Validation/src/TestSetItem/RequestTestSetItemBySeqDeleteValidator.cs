/*
 * Requires the sequence number of a test set item delete to be at least 1, so zero and negatives
 * are rejected.
 */
using ServiceStack.FluentValidation;

using AlmeVia.Service.Entity.TestSetItems;

namespace AlmeVia.Service.Entity.Validation.TestSetItem
{
    public class RequestTestSetItemBySeqDeleteValidator : IdentifiableAndProjectSpecificDtoRequestBaseValidator<RequestTestSetItemBySeqDelete>
    {
        public RequestTestSetItemBySeqDeleteValidator()
        {
            RuleFor(x => x.Seq)
                .GreaterThan(0);
        }
    }
}
