/*
 * Validates a release bulk update request with the inherited bulk-update rules only, because the
 * constructor adds nothing of its own.
 */
namespace ralbeRio.Service.Entity.Validation.BulkOperations.Release
{
    using ralbeRio.Service.Entity.BulkOperations.Release;
    using ralbeRio.Service.Entity.Validation.BulkOperations.BaseRequestss;

    public class ReleaseBulkUpdateRequestValidator : BulkUpdateBaseRequestValidator<ReleaseBulkUpdateRequest>
    {
        public ReleaseBulkUpdateRequestValidator() : base()
        {
        }
    }
}
