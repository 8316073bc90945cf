/*
 * Validates a folder search request: the inherited entity-code rules apply, and Limit and Offset
 * may be left null but, when given, must be zero or more, so -1 fails.
 */
using ServiceStack.FluentValidation;
using AlmeVia.Service.Entity.Folders;
using AlmeVia.Service.Entity.Validation.Common.Interfaces;

namespace AlmeVia.Service.Entity.Validation.Folder;

internal class RequestFolderPostSearchValidator : RequestFolderBaseValidator<RequestFolderPostSearch>
{
    public RequestFolderPostSearchValidator(IEntityCodeValidator entityCodeValidator)
        : base(entityCodeValidator)
    {
        RuleFor(t => t.Limit)
            .GreaterThanOrEqualTo(0).When(t => t.Limit.HasValue);

        RuleFor(t => t.Offset)
            .GreaterThanOrEqualTo(0).When(t => t.Offset.HasValue);
    }
}
