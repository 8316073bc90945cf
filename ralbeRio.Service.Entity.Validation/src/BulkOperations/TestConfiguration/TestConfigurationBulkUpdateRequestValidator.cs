/*
 * Validates a test configuration bulk update request with the inherited bulk-update rules only,
 * because the empty constructor adds nothing of its own.
 */
namespace ralbeRio.Service.Entity.Validation.BulkOperations.TestConfiguration
{
    using ralbeRio.Service.Entity.BulkOperations.TestConfiguration;
    using ralbeRio.Service.Entity.Validation.BulkOperations.BaseRequestss;

    public class TestConfigurationBulkUpdateRequestValidator : BulkUpdateBaseRequestValidator<TestConfigurationBulkUpdateRequest>
    {
        public TestConfigurationBulkUpdateRequestValidator() : base()
        {
        }
    }
}
