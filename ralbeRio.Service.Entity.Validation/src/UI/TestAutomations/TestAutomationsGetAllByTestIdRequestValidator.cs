/*
 * Validates paging for listing a test's automations, on top of the inherited entity-id and project
 * rules.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.TestAutomations;

namespace ralbeRio.Service.Entity.Validation.UI.TestAutomations
{
    public class TestAutomationsGetAllByTestIdRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestAutomationsGetAllByTestIdRequest>
    {
        public TestAutomationsGetAllByTestIdRequestValidator()
        {
            // Offset and Limit are optional: a null skips the check, 0 passes, and -1 fails.
            RuleFor(x => x.Offset).GreaterThanOrEqualTo(0).When(x => x.Offset.HasValue);
            RuleFor(x => x.Limit).GreaterThanOrEqualTo(0).When(x => x.Limit.HasValue);
        }
    }
}
