/*
 * Checks the optional paging values of a test set item list request and rejects negatives; a
 * missing Limit or Offset skips its rule.
 */
using ServiceStack.FluentValidation;

using AlmeVia.Service.Entity.TestSetItems;

namespace AlmeVia.Service.Entity.Validation.TestSetItem
{
    public class RequestTestSetItemAllValidator : IdentifiableAndProjectSpecificDtoRequestBaseValidator<RequestTestSetItemAll>
    {
        public RequestTestSetItemAllValidator() {

            RuleFor(t => t.Limit).GreaterThanOrEqualTo(0).When(t => t.Limit.HasValue);
            RuleFor(t => t.Offset).GreaterThanOrEqualTo(0).When(t => t.Offset.HasValue);
        }
    }
}
