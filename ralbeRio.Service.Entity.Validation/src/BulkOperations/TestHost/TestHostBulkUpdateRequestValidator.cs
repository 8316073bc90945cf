/*
 * Validates a test host bulk update request with the inherited bulk-update rules only, because the
 * empty constructor adds nothing of its own.
 */
namespace ralbeRio.Service.Entity.Validation.BulkOperations.TestHost
{
    using ralbeRio.Service.Entity.BulkOperations.TestHost;
    using ralbeRio.Service.Entity.Validation.BulkOperations.BaseRequestss;

    public class TestHostBulkUpdateRequestValidator : BulkUpdateBaseRequestValidator<TestHostBulkUpdateRequest>
    {
        public TestHostBulkUpdateRequestValidator() : base()
        {
        }
    }
}
