/*
 * Validates a linked-item search request. The entity-code checker goes to the linked-item base
 * validator, and Limit and Offset are optional, but a given value must be zero or more, so -1
 * fails.
 */
using ServiceStack.FluentValidation;
using AlmeVia.Service.Entity.LinkedItems;
using AlmeVia.Service.Entity.Validation.Common.Interfaces;

namespace AlmeVia.Service.Entity.Validation.LinkedItem;

public class RequestLinkedItemPostSearchValidator : RequestLinkedItemBaseValidator<RequestLinkedItemPostSearch>
{
    public RequestLinkedItemPostSearchValidator(IEntityCodeValidator entityCodeValidator)
        : base(entityCodeValidator)
    {
        RuleFor(t => t.Limit)
            .GreaterThanOrEqualTo(0).When(t => t.Limit.HasValue);

        RuleFor(t => t.Offset)
            .GreaterThanOrEqualTo(0).When(t => t.Offset.HasValue);
    }
}
