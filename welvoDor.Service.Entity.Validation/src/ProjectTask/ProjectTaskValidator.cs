/*
 * Validates the project task requests. Add and update check the task's name, status and hour
 * estimate, and add also needs a project and a priority. Delete, criteria load and single load
 * only need ids or filter settings. All registered rules are evaluated, so failures accumulate.
 */
using ServiceStack.FluentValidation;
using welvoDor.Service.Entity.DTO.ProjectTask;
using welvoDor.Service.Entity.Validation.Common;

namespace welvoDor.Service.Entity.Validation.ProjectTask
{
    /// <summary>
    /// Adding a task needs a project, a name of 1 to 150 characters, a priority and a status.
    /// EstHours may be 0 but not negative.
    /// </summary>
    public class ProjectTasks_AddValidator : AuthenticationDataRequestValidator<ProjectTasks_Add>
    {
        public ProjectTasks_AddValidator()
        {
            RuleFor(r => r.ProjectId).NotEmpty();
            RuleFor(r => r.TaskResource).NotNull();
            RuleFor(r => r.TaskResource.Name).NotNull();
            // NotEmpty rejects whitespace too, so "  " fails here even though it passes
            // MinimumLength(1) below.
            RuleFor(r => r.TaskResource.Name).NotEmpty();
            RuleFor(r => r.TaskResource.Name).MinimumLength(1);
            // A 151-character name is rejected, and exactly 150 passes.
            RuleFor(r => r.TaskResource.Name).MaximumLength(150);
            RuleFor(r => r.TaskResource.PriorityId).NotEmpty();
            RuleFor(r => r.TaskResource.StatusId).NotEmpty();
            // A zero estimate passes. Only negative hours are rejected.
            RuleFor(r => r.TaskResource.EstHours).GreaterThanOrEqualTo(0);
        }
    }

    public class ProjectTasks_DeleteValidator : AuthenticationDataRequestValidator<ProjectTasks_Delete>
    {
        public ProjectTasks_DeleteValidator()
        {
            RuleFor(r => r.ProjectTaskIds).NotNull();
            // A null array passes this predicate and is reported only by NotNull. An array of
            // length 0 fails here.
            RuleFor(r => r.ProjectTaskIds).Must(t => t == null || t.Length > 0);
        }
    }

    public class ProjectTasks_LoadByCriteriaValidator : AuthenticationDataRequestValidator<ProjectTasks_LoadByCriteria>
    {
        public ProjectTasks_LoadByCriteriaValidator()
        {
            RuleFor(r => r.ProjectTaskFilterSettings).NotNull();
            // Only the project id inside the filter is required, and the other filter settings are
            // not checked here.
            RuleFor(r => r.ProjectTaskFilterSettings.ProjectId).NotEmpty();
        }
    }

    public class ProjectTasks_LoadValidator : AuthenticationDataRequestValidator<ProjectTasks_Load>
    {
        public ProjectTasks_LoadValidator()
        {
            RuleFor(r => r.ProjectTaskId).NotEmpty();
        }
    }

    /// <summary>
    /// Update requires a status but, unlike add, no priority.
    /// </summary>
    public class ProjectTasks_UpdateValidator : AuthenticationDataRequestValidator<ProjectTasks_Update>
    {
        public ProjectTasks_UpdateValidator()
        {
            RuleFor(r => r.TaskResource).NotNull();
            RuleFor(r => r.TaskResource.Name).NotNull();
            RuleFor(r => r.TaskResource.Name).NotEmpty();
            RuleFor(r => r.TaskResource.Name).MinimumLength(1);
            RuleFor(r => r.TaskResource.Name).MaximumLength(150);
            RuleFor(r => r.TaskResource.StatusId).NotEmpty();
            // Same rule as on add: -1 fails and 0 passes.
            RuleFor(r => r.TaskResource.EstHours).GreaterThanOrEqualTo(0);
        }
    }
}
