/*
 * Validates a test configuration bulk delete request with only the inherited bulk-delete rules,
 * because the empty constructor adds nothing beyond them.
 */
namespace ralbeRio.Service.Entity.Validation.BulkOperations.TestConfiguration
{
    using ralbeRio.Service.Entity.BulkOperations.TestConfiguration;
    using ralbeRio.Service.Entity.Validation.BulkOperations.BaseRequests;

    public class TestConfigurationBulkDeleteRequestValidator : BulkDeleteBaseRequestValidator<TestConfigurationBulkDeleteRequest>
    {
        public TestConfigurationBulkDeleteRequestValidator() : base()
        {
        }
    }
}
