/*
 * Requires a non-null item list for a bulk patch and checks each entry with the patch entity
 * validator.
 */
using System.Linq;

using ServiceStack.FluentValidation;

using AlmeVia.Service.Entity.TestSetItems;

namespace AlmeVia.Service.Entity.Validation.TestSetItem
{
    public class RequestTestSetItemPatchValidator : IdentifiableAndProjectSpecificDtoRequestBaseValidator<RequestTestSetItemPatch>
    {
        public RequestTestSetItemPatchValidator() {

            RuleFor(x => x.Items).NotNull();
            // The null-conditional Any is false for both null and empty lists, so an empty list
            // passes with no per-item checks.
            When(request => request.Items?.Any() == true, () => {
                RuleFor(request => request.Items).SetCollectionValidator(new TestSetItemPatchEntityValidator());
            });
        }
    }
}
