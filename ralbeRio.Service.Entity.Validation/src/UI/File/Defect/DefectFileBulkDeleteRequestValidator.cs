/*
 * Checks a bulk file delete on top of the base validator's rules: FileIds must be non-null and
 * contain at least one id, and the ids themselves are not range-checked here.
 */
using System.Security.Claims;
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.Defect;
using ralbeRio.Service.Entity.UI.File.Defect;
using ralbeRio.Service.Entity.Validation.Common;

// ReSharper disable once CheckNamespace
namespace ralbeRio.Service.Entity.Validation.UI.File.Defect
{
    public class DefectFileBulkDeleteRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<DefectFileBulkDeleteRequest>
    {
        public DefectFileBulkDeleteRequestValidator()
        {
            RuleFor(x => x.FileIds).NotEmpty();
        } 
    }
}
