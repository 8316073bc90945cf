/*
 * Validates a project task bulk copy request with the inherited bulk-update rules alone, because
 * the empty constructor adds no checks of its own.
 */
namespace ralbeRio.Service.Entity.Validation.BulkOperations.ProjectTask
{
    using ralbeRio.Service.Entity.BulkOperations.ProjectTask;
    using ralbeRio.Service.Entity.Validation.BulkOperations.BaseRequestss;
    using ralbeRio.Service.Entity.Validation.Common;

    public class ProjectTaskBulkCopyRequestValidator : BulkUpdateBaseRequestValidator<ProjectTaskBulkCopyRequest>
    {
        public ProjectTaskBulkCopyRequestValidator() : base()
        {
        }
    }
}
