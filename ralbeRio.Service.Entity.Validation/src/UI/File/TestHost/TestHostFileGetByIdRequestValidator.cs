using ralbeRio.Service.Entity.UI.File.TestHost;
using ralbeRio.Service.Entity.Validation.Common;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.File.TestHost
{
    /// <summary>
    /// Validator for TestHostFileGetByIdRequest.
    /// </summary>
    /// <seealso cref="EntityIdAndProjectSpecificDtoRequestBaseValidator{TestHostFileGetByIdRequest}" />
    public class TestHostFileGetByIdRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestHostFileGetByIdRequest>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TestHostFileGetByIdRequestValidator"/> class.
        /// </summary>
        public TestHostFileGetByIdRequestValidator()
        {
            // A file id of 0 or below is rejected before any lookup. That covers a request that
            // leaves the id unset, since it then holds its default of 0.
            RuleFor(x => x.FileId).GreaterThan(0);
        }
    }
}
