/*
 * Shared base for user request validators whose DTOs carry a DeptId; it requires DeptId greater
 * than zero.
 */
using AlmeVia.AutomationService.Validation.Common.Base;
using AlmeVia.Service.Entity.Common.Interfaces;
using ServiceStack.FluentValidation;

namespace AlmeVia.Service.Entity.Validation.User
{
    public class RequestUserBaseValidator<T> : BaseValidator<T>, IDtoValidator where T : IDeptSpecificDto
    {
        /// <summary>
        /// This runs before derived constructors, so the DeptId rule comes ahead of their rules.
        /// </summary>
        public RequestUserBaseValidator() : base()
        {
            //Id Range Check
            RuleFor(x => x.DeptId).GreaterThan(0);
        }        
    }
}
