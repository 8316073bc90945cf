/*
 * Validates a partial file update: besides the base rules, Title and Comments are length-checked
 * only when their HasValue flags show that the field was supplied.
 */
using ServiceStack.FluentValidation;
using AlmeVia.AutomationService.Validation.Common.Base;
using AlmeVia.Service.Entity.Common.Interfaces;
using AlmeVia.Service.Entity.Files;
using AlmeVia.Service.Entity.Validation.Common.Interfaces;

namespace AlmeVia.Service.Entity.Validation.File
{
    public class RequestFilePatchValidator : RequestFileBaseValidator<RequestFilePatch>
    {
        public RequestFilePatchValidator(IEntityCodeValidator entityCodeValidator) : base(entityCodeValidator)
        {
            When(x => x.TitleHasValue, () =>
            {
                // A supplied Title of length 0 fails this rule, while a supplied Comments value
                // below may be empty.
                RuleFor(x => x.Title).Length(1, 255);
            });

            When(x => x.CommentsHasValue, () =>
            {
                RuleFor(x => x.Comments).Length(0, 8000);
            });
        }
    }
}
