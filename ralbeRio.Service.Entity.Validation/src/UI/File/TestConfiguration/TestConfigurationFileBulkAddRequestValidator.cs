using ralbeRio.Service.Entity.UI.File;
using ralbeRio.Service.Entity.UI.File.TestConfiguration;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.File.TestConfiguration
{
    /// <summary>
    /// Validator for TestConfigurationFileBulkAddRequest.
    /// </summary>
    /// <seealso cref="EntityIdAndProjectSpecificDtoRequestBaseValidator{TestConfigurationFileBulkAddRequest}" />
    public class TestConfigurationFileBulkAddRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestConfigurationFileBulkAddRequest>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TestConfigurationFileBulkAddRequestValidator"/> class.
        /// </summary>
        public TestConfigurationFileBulkAddRequestValidator()
        {
            // A null or empty Files list fails here. Without this rule an empty batch would pass,
            // because the collection validator has no items to check.
            RuleFor(x => x.Files).NotEmpty();
            // Each item is checked by FileForAddValidator, so one bad entry makes the whole batch
            // fail.
            RuleFor(x => x.Files).SetCollectionValidator(new FileForAddValidator());
        }
    }

}
