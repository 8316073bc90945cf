/*
 * Validates a test host bulk delete request with only the inherited bulk-delete rules, because the
 * empty constructor adds nothing beyond them.
 */
namespace ralbeRio.Service.Entity.Validation.BulkOperations.TestHost
{
    using ralbeRio.Service.Entity.BulkOperations.TestHost;
    using ralbeRio.Service.Entity.Validation.BulkOperations.BaseRequests;

    public class TestHostBulkDeleteRequestValidator : BulkDeleteBaseRequestValidator<TestHostBulkDeleteRequest>
    {
        public TestHostBulkDeleteRequestValidator() : base()
        {
        }
    }
}
