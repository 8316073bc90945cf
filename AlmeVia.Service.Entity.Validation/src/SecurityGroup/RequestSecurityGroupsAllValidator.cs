/*
 * Validates requests to list all security groups: DeptId must be positive, while Limit and Offset
 * may be omitted.
 */
using ServiceStack.FluentValidation;
using AlmeVia.AutomationService.Validation.Common.Base;
using AlmeVia.Service.Entity.SecurityGroup;

namespace AlmeVia.Service.Entity.Validation.SecurityGroup
{
    public class RequestSecurityGroupsAllValidator : BaseValidator<RequestSecurityGroupsAll>, IDtoValidator
    {
        public RequestSecurityGroupsAllValidator()
        {
            RuleFor(x => x.DeptId).GreaterThan(0);
            // The When guard skips a null Limit; a supplied Limit of 0 passes and -1 fails, and
            // Offset follows the same rule.
            RuleFor(x => x.Limit).GreaterThanOrEqualTo(0).When(x => x.Limit.HasValue);
            RuleFor(x => x.Offset).GreaterThanOrEqualTo(0).When(x => x.Offset.HasValue);
        }
    }
}
