/*
 * Validates a list bulk update request with the inherited bulk-update rules only, because the
 * constructor adds nothing of its own.
 */
namespace ralbeRio.Service.Entity.Validation.BulkOperations.List
{
    using ralbeRio.Service.Entity.BulkOperations.List;
    using ralbeRio.Service.Entity.Validation.BulkOperations.BaseRequestss;

    public class ListBulkUpdateRequestValidator : BulkUpdateBaseRequestValidator<ListBulkUpdateRequest>
    {
        public ListBulkUpdateRequestValidator() : base()
        {
        }
    }
}
