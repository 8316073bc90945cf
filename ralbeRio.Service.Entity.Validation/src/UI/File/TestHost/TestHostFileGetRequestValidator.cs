using ralbeRio.Service.Entity.UI.File.TestHost;
using ralbeRio.Service.Entity.Validation.Common;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.File.TestHost
{
    /// <summary>
    /// Validator for TestHostFileGetRequest.
    /// </summary>
    /// <seealso cref="EntityIdAndProjectSpecificDtoRequestBaseValidator{TestHostFileGetRequest}" />
    public class TestHostFileGetRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestHostFileGetRequest>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TestHostFileGetRequestValidator"/> class.
        /// </summary>
        public TestHostFileGetRequestValidator() : base()
        {
        }
    }

}
