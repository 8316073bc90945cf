/*
 * Validates a project task move-to-project request with the inherited target-project rules alone,
 * because the empty constructor adds no further checks.
 */
namespace ralbeRio.Service.Entity.Validation.BulkOperations.ProjectTask
{
    using ralbeRio.Service.Entity.BulkOperations.ProjectTask;
    using ralbeRio.Service.Entity.Validation.BulkOperations.BaseRequests;

    public class ProjectTaskBulkMoveToProjectRequestValidator : BulkUpdateProjectBaseRequestValidator<ProjectTaskBulkMoveToProjectRequest>
    {
        public ProjectTaskBulkMoveToProjectRequestValidator() : base()
        {
        }
    }
}
