/*
 * Validates a requirement move-to-project request with the inherited target-project rules alone,
 * because the empty constructor adds no further checks.
 */
namespace ralbeRio.Service.Entity.Validation.BulkOperations.Requirement
{
    using ralbeRio.Service.Entity.BulkOperations.Requirement;
    using ralbeRio.Service.Entity.Validation.BulkOperations.BaseRequests;

    public class RequirementBulkMoveToProjectRequestValidator : BulkUpdateProjectBaseRequestValidator<RequirementBulkMoveToProjectRequest>
    {
        public RequirementBulkMoveToProjectRequestValidator() : base()
        {
        }
    }
}
