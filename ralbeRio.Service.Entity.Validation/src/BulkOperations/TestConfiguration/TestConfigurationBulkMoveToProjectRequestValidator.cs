/*
 * Validates a test configuration move-to-project request with the inherited target-project rules
 * alone, because the empty constructor adds no further checks here.
 */
namespace ralbeRio.Service.Entity.Validation.BulkOperations.TestConfiguration
{
    using ralbeRio.Service.Entity.BulkOperations.TestConfiguration;
    using ralbeRio.Service.Entity.Validation.BulkOperations.BaseRequests;

    public class TestConfigurationBulkMoveToProjectRequestValidator : BulkUpdateProjectBaseRequestValidator<TestConfigurationBulkMoveToProjectRequest>
    {
        public TestConfigurationBulkMoveToProjectRequestValidator() : base()
        {
        }
    }
}
