/*
 * Validates ExploratoryResetTimePostRequest solely through the rules inherited from its base
 * validator; no rules are added here.
 */
using ralbeRio.Service.Entity.ExploratoryTesting;

namespace ralbeRio.Service.Entity.Validation.ExploratoryTesting
{
    public class ResetTimePostRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ExploratoryResetTimePostRequest>
    {
        public ResetTimePostRequestValidator() { }
    }
}
