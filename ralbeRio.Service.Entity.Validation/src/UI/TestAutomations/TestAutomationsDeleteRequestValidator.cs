/*
 * Validates a test automation delete request, adding to the inherited entity-id and project rules
 * a check that AutomationId is above zero.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.TestAutomations;

namespace ralbeRio.Service.Entity.Validation.UI.TestAutomations
{
    class TestAutomationsDeleteRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestAutomationsDeleteRequest>
    {
        public TestAutomationsDeleteRequestValidator()
        {
            RuleFor(x => x.AutomationId).GreaterThan(0);
        }
    }
}
