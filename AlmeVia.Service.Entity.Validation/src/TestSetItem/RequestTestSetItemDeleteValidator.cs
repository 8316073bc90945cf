/*
 * Adds no rules of its own, so only the inherited base validator's rules apply.
 */
using AlmeVia.Service.Entity.TestSetItems;

namespace AlmeVia.Service.Entity.Validation.TestSetItem
{
    public class RequestTestSetItemDeleteValidator : IdentifiableAndProjectSpecificDtoRequestBaseValidator<RequestTestSetItemDelete>
    {
    }
}
