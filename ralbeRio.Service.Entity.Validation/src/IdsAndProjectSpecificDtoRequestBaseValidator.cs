/*
 * Adds two rules on the Ids collection to the inherited ProjectId checks. The first requires a
 * non-null, non-empty collection, and the second requires every item to be positive.
 */
#region

using System.Linq;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.FluentValidation;

#endregion

namespace ralbeRio.Service.Entity.Validation
{
    public class IdsAndProjectSpecificDtoRequestBaseValidator<T> : ProjectSpecificDtoRequestBaseValidator<T>
        where T : IProjectSpecificDto, IIdsDto
    {
        public IdsAndProjectSpecificDtoRequestBaseValidator()
        {
            RuleFor(x => x.Ids).Must(collection => collection != null && collection.Any()).WithMessage(Common.MessagesForValidators.IdsArrayMessage);
            // This rule runs only when Ids is non-null, so a null collection fails only the first
            // rule. For example, [3, 0] passes the first rule and fails here.
            RuleFor(x => x.Ids).Must(collection =>
            {
                if (collection.Any(x => x <= 0))
                {
                    return false;
                }

                return true;
            }).WithMessage(Common.MessagesForValidators.IdsArrayItemsMessage)
                .When(x => x.Ids != null);
        }
    }
}
