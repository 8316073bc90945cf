/*
 * Validates fetching one project task file by id: FileId must be greater than 0, in addition to
 * whatever the base constructor registered before this one ran.
 */
using System.Security.Claims;
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.File.ProjectTask;
using ralbeRio.Service.Entity.Validation.Common;

// ReSharper disable once CheckNamespace
namespace ralbeRio.Service.Entity.Validation.UI.File.ProjectTask
{
    public class ProjectTaskFileGetByIdRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ProjectTaskFileGetByIdRequest>
    {
        public ProjectTaskFileGetByIdRequestValidator()
        {
            RuleFor(x => x.FileId).GreaterThan(0);
        }
    }
}
