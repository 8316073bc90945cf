/*
 * Validates a linked-item get request. The entity-code checker goes to the linked-item base
 * validator, and this class adds paging rules: Limit and Offset may be null, but a given value
 * must be zero or more.
 */
using ServiceStack.FluentValidation;
using AlmeVia.Service.Entity.LinkedItems;
using AlmeVia.Service.Entity.Validation.Common.Interfaces;

namespace AlmeVia.Service.Entity.Validation.LinkedItem;

public class RequestLinkedItemGetValidator : RequestLinkedItemBaseValidator<RequestLinkedItemGet>
{
    public RequestLinkedItemGetValidator(IEntityCodeValidator entityCodeValidator)
        : base(entityCodeValidator)
    {
        RuleFor(t => t.Limit)
            .GreaterThanOrEqualTo(0)
            .When(t => t.Limit.HasValue);

        RuleFor(t => t.Offset)
            .GreaterThanOrEqualTo(0)
            .When(t => t.Offset.HasValue);
    }
}
