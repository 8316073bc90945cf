/*
 * Validates a folder delete request with the inherited entity-code rules plus an Id that must
 * exceed zero, rejecting 0 and negatives.
 */
using ServiceStack.FluentValidation;
using AlmeVia.Service.Entity.Folders;
using AlmeVia.Service.Entity.Validation.Common.Interfaces;

namespace AlmeVia.Service.Entity.Validation.Folder;

public class RequestFolderDeleteValidator : RequestFolderBaseValidator<RequestFolderDelete>
{
    public RequestFolderDeleteValidator(IEntityCodeValidator entityCodeValidator)
        : base(entityCodeValidator)
    {
        RuleFor(x => x.Id).GreaterThan(0);
    }
}
