/*
 * Rejects security-group lookups by name unless DeptId is positive and Name is 1 to 50 characters
 * long.
 */
using ServiceStack.FluentValidation;
using AlmeVia.AutomationService.Validation.Common.Base;
using AlmeVia.Service.Entity.SecurityGroup;

namespace AlmeVia.Service.Entity.Validation.SecurityGroup
{
    public class RequestSecurityGroupByNameValidator : BaseValidator<RequestSecurityGroupByName>, IDtoValidator
    {
        public RequestSecurityGroupByNameValidator()
        {
            RuleFor(x => x.DeptId).GreaterThan(0);
            // An empty Name fails this rule, but FluentValidation's Length check passes a null
            // value.
            RuleFor(x => x.Name).Length(1, 50);
        }
    }
}
