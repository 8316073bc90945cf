/*
 * Validates a defect bulk update request with the inherited bulk-update rules only, because the
 * constructor adds nothing of its own.
 */
namespace ralbeRio.Service.Entity.Validation.BulkOperations.Defect
{
    using ralbeRio.Service.Entity.BulkOperations.Defect;
    using ralbeRio.Service.Entity.Validation.BulkOperations.BaseRequestss;

    public class DefectBulkUpdateRequestValidator : BulkUpdateBaseRequestValidator<DefectBulkUpdateRequest>
    {
        public DefectBulkUpdateRequestValidator() : base()
        {
        }
    }
}
