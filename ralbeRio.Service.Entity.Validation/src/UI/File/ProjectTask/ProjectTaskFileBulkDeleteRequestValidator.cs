/*
 * Validates a bulk delete of project task files: FileIds must be non-null and non-empty, with no
 * per-id check beyond the base validator's rules.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.File.ProjectTask;

// ReSharper disable once CheckNamespace
namespace ralbeRio.Service.Entity.Validation.UI.File.ProjectTask
{
    public class ProjectTaskFileBulkDeleteRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ProjectTaskFileBulkDeleteRequest>
    {
        public ProjectTaskFileBulkDeleteRequestValidator()
        {
            RuleFor(x => x.FileIds).NotEmpty();
        } 
    }
}
