/*
 * Validates a test configuration bulk copy request with the inherited bulk-update rules alone,
 * because the empty constructor adds no checks of its own.
 */
namespace ralbeRio.Service.Entity.Validation.BulkOperations.TestConfiguration
{
    using ralbeRio.Service.Entity.BulkOperations.TestConfiguration;
    using ralbeRio.Service.Entity.Validation.BulkOperations.BaseRequestss;

    public class TestConfigurationBulkCopyRequestValidator : BulkUpdateBaseRequestValidator<TestConfigurationBulkCopyRequest>
    {
        public TestConfigurationBulkCopyRequestValidator() : base()
        {
        }
    }
}
