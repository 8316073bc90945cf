/*
 * Validates a defect bulk copy request with the inherited bulk-update rules alone, because the
 * empty constructor adds no checks of its own.
 */
namespace ralbeRio.Service.Entity.Validation.BulkOperations.Defect
{
    using ralbeRio.Service.Entity.BulkOperations.Defect;
    using ralbeRio.Service.Entity.Validation.BulkOperations.BaseRequestss;
    using ralbeRio.Service.Entity.Validation.Common;

    public class DefectBulkCopyRequestValidator : BulkUpdateBaseRequestValidator<DefectBulkCopyRequest>
    {
        public DefectBulkCopyRequestValidator() : base()
        {
        }
    }
}
