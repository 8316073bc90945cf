/*
 * Checks a request to delete one test step file, adding to the base validator's rules a file id
 * above zero.
 */
using ralbeRio.Service.Entity.UI.File.TestStep;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.File.TestStep
{
    public class TestStepFileDeleteRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestStepFileDeleteRequest>
    {
        public TestStepFileDeleteRequestValidator()
        {
            RuleFor(x => x.FileId).GreaterThan(0);
        }
    }
}
