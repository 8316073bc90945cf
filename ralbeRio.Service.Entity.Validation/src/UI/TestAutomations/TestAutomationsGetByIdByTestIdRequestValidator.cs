/*
 * Validates a request for one automation of a test by adding a positive AutomationId rule to the
 * inherited rules, so 0 fails.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.TestAutomations;

namespace ralbeRio.Service.Entity.Validation.UI.TestAutomations
{
    public class TestAutomationsGetByIdByTestIdRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestAutomationsGetByIdByTestIdRequest>
    {
        public TestAutomationsGetByIdByTestIdRequestValidator()
        {
            RuleFor(x => x.AutomationId).GreaterThan(0);
        }
    }
}
