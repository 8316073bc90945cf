/*
 * Validates a test set bulk delete request with only the inherited bulk-delete rules, because the
 * constructor adds nothing beyond them.
 */
namespace ralbeRio.Service.Entity.Validation.BulkOperations.TestSet
{
    using ralbeRio.Service.Entity.BulkOperations.TestSet;
    using ralbeRio.Service.Entity.Validation.BulkOperations.BaseRequests;

    public class TestSetBulkDeleteRequestValidator : BulkDeleteBaseRequestValidator<TestSetBulkDeleteRequest>
    {
        public TestSetBulkDeleteRequestValidator() : base()
        {
        }
    }
}
