/*
 * Validates a test bulk update request with the inherited bulk-update rules only, because the
 * constructor adds nothing of its own.
 */
namespace ralbeRio.Service.Entity.Validation.BulkOperations.Test
{
    using ralbeRio.Service.Entity.BulkOperations.Test;
    using ralbeRio.Service.Entity.Validation.BulkOperations.BaseRequestss;

    public class TestBulkUpdateRequestValidator : BulkUpdateBaseRequestValidator<TestBulkUpdateRequest>
    {
        public TestBulkUpdateRequestValidator() : base()
        {
        }
    }
}
