/*
 * Validates a folder-by-id request: the inherited entity-code rules apply, and Id must exceed
 * zero, so 0 and negatives fail.
 */
using ServiceStack.FluentValidation;
using AlmeVia.Service.Entity.Folders;
using AlmeVia.Service.Entity.Validation.Common.Interfaces;

namespace AlmeVia.Service.Entity.Validation.Folder;

public class RequestFolderByIdValidator : RequestFolderBaseValidator<RequestFolderById>
{
    public RequestFolderByIdValidator(IEntityCodeValidator entityCodeValidator)
        : base(entityCodeValidator)
    {
        RuleFor(x => x.Id).GreaterThan(0);
    }
}
