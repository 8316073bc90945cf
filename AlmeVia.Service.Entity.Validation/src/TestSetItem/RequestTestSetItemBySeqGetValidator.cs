/*
 * Requires the sequence number in a test set item fetch to be strictly positive: Seq 0 fails and
 * Seq 1 passes.
 */
using ServiceStack.FluentValidation;

using AlmeVia.Service.Entity.TestSetItems;

namespace AlmeVia.Service.Entity.Validation.TestSetItem
{
    public class RequestTestSetItemBySeqGetValidator : IdentifiableAndProjectSpecificDtoRequestBaseValidator<RequestTestSetItemBySeqGet>
    {
        public RequestTestSetItemBySeqGetValidator()
        {
            RuleFor(x => x.Seq)
                .GreaterThan(0);
        }
    }
}
