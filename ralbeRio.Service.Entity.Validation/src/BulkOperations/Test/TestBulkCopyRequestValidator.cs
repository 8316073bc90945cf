/*
 * Validates a test bulk copy request with the inherited bulk-update rules alone, because the empty
 * constructor adds no checks of its own.
 */
namespace ralbeRio.Service.Entity.Validation.BulkOperations.Test
{
    using ralbeRio.Service.Entity.BulkOperations.Test;
    using ralbeRio.Service.Entity.Validation.BulkOperations.BaseRequestss;
    using ralbeRio.Service.Entity.Validation.Common;

    public class TestBulkCopyRequestValidator : BulkUpdateBaseRequestValidator<TestBulkCopyRequest>
    {
        public TestBulkCopyRequestValidator() : base()
        {
        }
    }
}
