/*
 * Validates a test copy-to-project request with the inherited target-project rules, because the
 * empty constructor adds no rule of its own.
 */
namespace ralbeRio.Service.Entity.Validation.BulkOperations.Test
{
    using ralbeRio.Service.Entity.BulkOperations.Test;
    using ralbeRio.Service.Entity.Validation.BulkOperations.BaseRequests;

    public class TestBulkCopyToProjectRequestValidator : BulkUpdateProjectBaseRequestValidator<TestBulkCopyToProjectRequest>
    {
        public TestBulkCopyToProjectRequestValidator() : base()
        {
        }
    }
}
