/*
 * Validates a project task bulk update request with the inherited bulk-update rules only, because
 * the constructor adds nothing of its own.
 */
namespace ralbeRio.Service.Entity.Validation.BulkOperations.ProjectTask
{
    using ralbeRio.Service.Entity.BulkOperations.ProjectTask;
    using ralbeRio.Service.Entity.Validation.BulkOperations.BaseRequestss;

    public class ProjectTaskBulkUpdateRequestValidator : BulkUpdateBaseRequestValidator<ProjectTaskBulkUpdateRequest>
    {
        public ProjectTaskBulkUpdateRequestValidator() : base()
        {
        }
    }
}
