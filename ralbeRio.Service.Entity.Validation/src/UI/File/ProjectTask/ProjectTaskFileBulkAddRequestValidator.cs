/*
 * Validates a bulk file add to a project task the same way as the defect version: a non-empty
 * Files collection, with each item checked by FileForAddValidator.
 */
using System.Security.Claims;
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.File;
using ralbeRio.Service.Entity.UI.File.ProjectTask;

// ReSharper disable once CheckNamespace
namespace ralbeRio.Service.Entity.Validation.UI.File.ProjectTask
{
    public class ProjectTaskFileBulkAddRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ralbeRio.Service.Entity.UI.File.ProjectTask.ProjectTaskFileBulkAddRequest >
    {
        public ProjectTaskFileBulkAddRequestValidator()
    {
            RuleFor(x => x.Files).NotEmpty();
            // One invalid item fails the whole request.
            RuleFor(x => x.Files).SetCollectionValidator(new FileForAddValidator());
        }
    }
}
