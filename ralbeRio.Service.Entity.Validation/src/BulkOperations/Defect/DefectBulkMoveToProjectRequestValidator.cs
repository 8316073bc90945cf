/*
 * Validates a defect move-to-project request with the inherited target-project rules alone,
 * because the empty constructor adds no further checks.
 */
namespace ralbeRio.Service.Entity.Validation.BulkOperations.Defect
{
    using ralbeRio.Service.Entity.BulkOperations.Defect;
    using ralbeRio.Service.Entity.Validation.BulkOperations.BaseRequests;

    public class DefectBulkMoveToProjectRequestValidator : BulkUpdateProjectBaseRequestValidator<DefectBulkMoveToProjectRequest>
    {
        public DefectBulkMoveToProjectRequestValidator() : base()
        {
        }
    }
}
