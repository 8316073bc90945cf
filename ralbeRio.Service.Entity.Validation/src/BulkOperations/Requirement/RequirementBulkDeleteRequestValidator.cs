/*
 * Validates a requirement bulk delete request with only the inherited bulk-delete rules, because
 * the constructor adds nothing beyond them.
 */
namespace ralbeRio.Service.Entity.Validation.BulkOperations.Requirement
{
    using ralbeRio.Service.Entity.BulkOperations.Requirement;
    using ralbeRio.Service.Entity.Validation.BulkOperations.BaseRequests;

    public class RequirementBulkDeleteRequestValidator : BulkDeleteBaseRequestValidator<RequirementBulkDeleteRequest>
    {
        public RequirementBulkDeleteRequestValidator() : base()
        {
        }
    }
}
