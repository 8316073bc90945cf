/*
 * Validates a file listing request: Limit and Offset are optional, and each is checked only when
 * it is present.
 */
using ServiceStack.FluentValidation;
using AlmeVia.AutomationService.Validation.Common.Base;
using AlmeVia.Service.Entity.Common.Interfaces;
using AlmeVia.Service.Entity.Files;
using AlmeVia.Service.Entity.Validation.Common.Interfaces;

namespace AlmeVia.Service.Entity.Validation.File
{
    internal class RequestFilesAllValidator : RequestFileBaseValidator<RequestFilesAll>
    {
        public RequestFilesAllValidator(IEntityCodeValidator entityCodeValidator) : base(entityCodeValidator)
        {
            // When Limit is null, the rule is skipped. A Limit of 0 passes and -1 fails, and
            // Offset below follows the same pattern.
            When(t => t.Limit != null, () =>
            {
                RuleFor(t => t.Limit).GreaterThanOrEqualTo(0);
            });

            When(t => t.Offset != null, () =>
            {
                RuleFor(t => t.Offset).GreaterThanOrEqualTo(0);
            });
        }
    }
}
