/*
 * Validates a defect copy-to-project request with the inherited target-project rules, because the
 * empty constructor adds no rule of its own.
 */
namespace ralbeRio.Service.Entity.Validation.BulkOperations.Defect
{
    using ralbeRio.Service.Entity.BulkOperations.Defect;
    using ralbeRio.Service.Entity.Validation.BulkOperations.BaseRequests;

    public class DefectBulkCopyToProjectRequestValidator : BulkUpdateProjectBaseRequestValidator<DefectBulkCopyToProjectRequest>
    {
        public DefectBulkCopyToProjectRequestValidator() : base()
        {
        }
    }
}
