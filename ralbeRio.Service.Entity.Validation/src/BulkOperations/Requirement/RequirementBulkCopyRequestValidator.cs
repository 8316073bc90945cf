/*
 * Validates a requirement bulk copy request with the inherited bulk-update rules alone, because
 * the empty constructor adds no checks of its own.
 */
namespace ralbeRio.Service.Entity.Validation.BulkOperations.Requirement
{
    using ralbeRio.Service.Entity.BulkOperations.Requirement;
    using ralbeRio.Service.Entity.Validation.BulkOperations.BaseRequestss;
    using ralbeRio.Service.Entity.Validation.Common;

    public class RequirementBulkCopyRequestValidator : BulkUpdateBaseRequestValidator<RequirementBulkCopyRequest>
    {
        public RequirementBulkCopyRequestValidator() : base()
        {
        }
    }
}
