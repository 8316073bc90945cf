/*
 * Checks a request to delete a test's file: on top of the base validator's rules, it requires a
 * file id above zero.
 */
using ralbeRio.Service.Entity.UI.File.Test;
using ralbeRio.Service.Entity.Validation.Common;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.File.Test
{
    public class TestFileDeleteRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestFileDeleteRequest>
    {
        public TestFileDeleteRequestValidator()
        {
            RuleFor(x => x.FileId).GreaterThan(0);
        }
    }
}
