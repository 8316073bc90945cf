/*
 * Validates a test set bulk copy request with the inherited bulk-update rules alone, because the
 * empty constructor adds no checks of its own.
 */
namespace ralbeRio.Service.Entity.Validation.BulkOperations.TestSet
{
    using ralbeRio.Service.Entity.BulkOperations.TestSet;
    using ralbeRio.Service.Entity.Validation.BulkOperations.BaseRequestss;
    using ralbeRio.Service.Entity.Validation.Common;

    public class TestSetBulkCopyRequestValidator : BulkUpdateBaseRequestValidator<TestSetBulkCopyRequest>
    {
        public TestSetBulkCopyRequestValidator() : base()
        {
        }
    }
}
