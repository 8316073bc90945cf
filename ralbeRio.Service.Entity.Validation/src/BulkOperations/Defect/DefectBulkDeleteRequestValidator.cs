/*
 * Validates a defect bulk delete request with only the inherited bulk-delete rules, because the
 * constructor adds nothing beyond them.
 */
namespace ralbeRio.Service.Entity.Validation.BulkOperations.Defect
{
    using ralbeRio.Service.Entity.BulkOperations.Defect;
    using ralbeRio.Service.Entity.Validation.BulkOperations.BaseRequests;

    public class DefectBulkDeleteRequestValidator : BulkDeleteBaseRequestValidator<DefectBulkDeleteRequest>
    {
        public DefectBulkDeleteRequestValidator() : base()
        {
        }
    }
}
