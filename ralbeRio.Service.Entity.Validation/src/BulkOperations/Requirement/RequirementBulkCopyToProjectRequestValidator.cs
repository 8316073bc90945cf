/*
 * Validates a requirement copy-to-project request with the inherited target-project rules, because
 * the empty constructor adds no rule of its own.
 */
namespace ralbeRio.Service.Entity.Validation.BulkOperations.Requirement
{
    using ralbeRio.Service.Entity.BulkOperations.Requirement;
    using ralbeRio.Service.Entity.Validation.BulkOperations.BaseRequests;

    public class RequirementBulkCopyToProjectRequestValidator : BulkUpdateProjectBaseRequestValidator<RequirementBulkCopyToProjectRequest>
    {
        public RequirementBulkCopyToProjectRequestValidator() : base()
        {
        }
    }
}
