/*
 * Adds optional paging checks to the inherited project-specific rules for listing test
 * configurations: Limit and Offset may be omitted, but a supplied value must not be negative.
 */
using ServiceStack.FluentValidation;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.TestConfigurations;
using AlmeVia.Service.Entity.Validation.Common;
using AlmeVia.AutomationService.Validation.Common.Base;

namespace AlmeVia.Service.Entity.Validation.TestConfiguration.V2
{
    public class RequestTestConfigurationsAllValidator : ProjectSpecificDtoRequestBaseValidator<RequestTestConfigurationsAllV2>
    {
        public RequestTestConfigurationsAllValidator()
        {
            // For example, Limit 0 passes and Limit -5 fails.
            RuleFor(t => t.Limit).GreaterThanOrEqualTo(0).When(t => t.Limit.HasValue);
            RuleFor(t => t.Offset).GreaterThanOrEqualTo(0).When(t => t.Offset.HasValue);
        }
    }
}
