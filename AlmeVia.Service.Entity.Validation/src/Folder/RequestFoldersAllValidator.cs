/*
 * Validates a folder listing request on top of the base folder rules. Limit and Offset may be
 * omitted, but any value that is given must be zero or more.
 */
using ServiceStack.FluentValidation;
using AlmeVia.Service.Entity.Folders;
using AlmeVia.Service.Entity.Validation.Common.Interfaces;

namespace AlmeVia.Service.Entity.Validation.Folder
{
    public class RequestFoldersAllValidator : RequestFolderBaseValidator<RequestFolderAll>
    {
        public RequestFoldersAllValidator(IEntityCodeValidator entityCodeValidator) : base(entityCodeValidator)
        {
            When(t => t.Limit != null, () =>
            {
                RuleFor(t => t.Limit).GreaterThanOrEqualTo(0);
            });

            // For example, an Offset of 0 passes and an Offset of -5 fails.
            When(t => t.Offset != null, () =>
            {
                RuleFor(t => t.Offset).GreaterThanOrEqualTo(0);
            });
        }
    }
}
