/*
 * Validates a requirement bulk update request with the inherited bulk-update rules only, because
 * the constructor adds nothing of its own.
 */
namespace ralbeRio.Service.Entity.Validation.BulkOperations.Requirement
{
    using ralbeRio.Service.Entity.BulkOperations.Requirement;
    using ralbeRio.Service.Entity.Validation.BulkOperations.BaseRequestss;

    public class RequirementBulkUpdateRequestValidator : BulkUpdateBaseRequestValidator<RequirementBulkUpdateRequest>
    {
        public RequirementBulkUpdateRequestValidator() : base()
        {
        }
    }
}
