/*
 * Validates a test configuration copy-to-project request with the inherited target-project rules,
 * because the empty constructor adds no rule of its own beyond them.
 */
namespace ralbeRio.Service.Entity.Validation.BulkOperations.TestConfiguration
{
    using ralbeRio.Service.Entity.BulkOperations.TestConfiguration;
    using ralbeRio.Service.Entity.Validation.BulkOperations.BaseRequests;

    public class TestConfigurationBulkCopyToProjectRequestValidator : BulkUpdateProjectBaseRequestValidator<TestConfigurationBulkCopyToProjectRequest>
    {
        public TestConfigurationBulkCopyToProjectRequestValidator() : base()
        {
        }
    }
}
