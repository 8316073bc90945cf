/*
 * Validates a list bulk copy request with the inherited bulk-update rules alone, because the empty
 * constructor adds no checks of its own.
 */
namespace ralbeRio.Service.Entity.Validation.BulkOperations.List
{
    using ralbeRio.Service.Entity.BulkOperations.List;
    using ralbeRio.Service.Entity.Validation.BulkOperations.BaseRequestss;
    using ralbeRio.Service.Entity.Validation.Common;

    public class ListBulkCopyRequestValidator : BulkUpdateBaseRequestValidator<ListBulkCopyRequest>
    {
        public ListBulkCopyRequestValidator() : base()
        {
        }
    }
}
