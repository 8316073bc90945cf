/*
 * Validates a project task copy-to-project request with the inherited target-project rules,
 * because the empty constructor adds no rule of its own.
 */
namespace ralbeRio.Service.Entity.Validation.BulkOperations.ProjectTask
{
    using ralbeRio.Service.Entity.BulkOperations.ProjectTask;
    using ralbeRio.Service.Entity.Validation.BulkOperations.BaseRequests;

    public class ProjectTaskBulkCopyToProjectRequestValidator : BulkUpdateProjectBaseRequestValidator<ProjectTaskBulkCopyToProjectRequest>
    {
        public ProjectTaskBulkCopyToProjectRequestValidator() : base()
        {
        }
    }
}
