using ralbeRio.Service.Entity.UI.File.TestHost;
using ralbeRio.Service.Entity.Validation.Common;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.File.TestHost
{
    /// <summary>
    /// Validator for TestHostFilePutRequest.
    /// </summary>
    /// <seealso cref="EntityIdAndProjectSpecificDtoRequestBaseValidator{TestHostFilePutRequest}" />
    public class TestHostFilePutRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestHostFilePutRequest>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TestHostFilePutRequestValidator"/> class.
        /// </summary>
        public TestHostFilePutRequestValidator()
        {
            // A full replace must target an existing file by a positive id. Unlike patch, the
            // comments and file name rules apply unconditionally here.
            RuleFor(x => x.FileId).GreaterThan(0);
            // Comments are always checked here, with no skip for blank text, unlike the patch
            // validator.
            RuleFor(t => t.Comments).Length(0, 8000);
            // A name of 256 characters or more is rejected with the shared file-name message.
            RuleFor(t => t.FileName).Length(1, 255).WithMessage(MessagesForValidators.FileNameFieldMessage);
        }
    }
}
