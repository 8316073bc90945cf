/*
 * Validates a test set bulk update request with the inherited bulk-update rules only, because the
 * constructor adds nothing of its own.
 */
namespace ralbeRio.Service.Entity.Validation.BulkOperations.TestSet
{
    using ralbeRio.Service.Entity.BulkOperations.TestSet;
    using ralbeRio.Service.Entity.Validation.BulkOperations.BaseRequestss;

    public class TestSetBulkUpdateRequestValidator : BulkUpdateBaseRequestValidator<TestSetBulkUpdateRequest>
    {
        public TestSetBulkUpdateRequestValidator() : base()
        {
        }
    }
}
