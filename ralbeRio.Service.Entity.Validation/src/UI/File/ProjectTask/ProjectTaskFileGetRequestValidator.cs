/*
 * Defines no rules of its own, so a request is validated only by the rules the inherited base
 * class registers.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.File.ProjectTask;

// ReSharper disable once CheckNamespace
namespace ralbeRio.Service.Entity.Validation.UI.File.ProjectTask
{
    public class ProjectTaskFileGetRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ProjectTaskFileGetRequest>
    {
        public ProjectTaskFileGetRequestValidator()
        {
        }
    }
}
