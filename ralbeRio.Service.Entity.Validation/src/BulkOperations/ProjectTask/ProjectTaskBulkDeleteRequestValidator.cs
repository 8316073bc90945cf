/*
 * Validates a project task bulk delete request with only the inherited bulk-delete rules, because
 * the constructor adds nothing beyond them.
 */
namespace ralbeRio.Service.Entity.Validation.BulkOperations.ProjectTask
{
    using ralbeRio.Service.Entity.BulkOperations.ProjectTask;
    using ralbeRio.Service.Entity.Validation.BulkOperations.BaseRequests;

    public class ProjectTaskBulkDeleteRequestValidator : BulkDeleteBaseRequestValidator<ProjectTaskBulkDeleteRequest>
    {
        public ProjectTaskBulkDeleteRequestValidator() : base()
        {
        }
    }
}
