using ralbeRio.Service.Entity.UI.File.TestHost;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.File.TestHost
{
    /// <summary>
    /// Validator for <see cref="TestHostFileDeleteRequest"/>.
    /// </summary>
    public class TestHostFileDeleteRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestHostFileDeleteRequest>
    {
        /// <summary>
        /// Implements the <see cref="TestHostFileDeleteRequestValidator"/> class.
        /// </summary>
        public TestHostFileDeleteRequestValidator()
        {
            // The delete target must have a positive id; zero or a negative value fails.
            RuleFor(x => x.FileId)
                .GreaterThan(0);
        }
    }
}
