/*
 * Validates a test bulk delete request with only the inherited bulk-delete rules, because the
 * constructor adds nothing beyond them.
 */
namespace ralbeRio.Service.Entity.Validation.BulkOperations.Test
{
    using ralbeRio.Service.Entity.BulkOperations.Test;
    using ralbeRio.Service.Entity.Validation.BulkOperations.BaseRequests;

    public class TestBulkDeleteRequestValidator : BulkDeleteBaseRequestValidator<TestBulkDeleteRequest>
    {
        public TestBulkDeleteRequestValidator() : base()
        {
        }
    }
}
