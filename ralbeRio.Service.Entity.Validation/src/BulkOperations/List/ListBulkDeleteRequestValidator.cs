/*
 * Validates a list bulk delete request with only the inherited bulk-delete rules, because the
 * constructor adds nothing beyond them.
 */
namespace ralbeRio.Service.Entity.Validation.BulkOperations.List
{
    using ralbeRio.Service.Entity.BulkOperations.List;
    using ralbeRio.Service.Entity.Validation.BulkOperations.BaseRequests;

    public class ListBulkDeleteRequestValidator : BulkDeleteBaseRequestValidator<ListBulkDeleteRequest>
    {
        public ListBulkDeleteRequestValidator() : base()
        {
        }
    }
}
