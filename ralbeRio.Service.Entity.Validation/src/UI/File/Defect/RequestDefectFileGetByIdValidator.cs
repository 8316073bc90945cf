/*
 * Validates fetching one file by id: beyond the base validator's rules, FileId must be greater
 * than zero, so a FileId of 0 fails and 1 passes.
 */
using System.Security.Claims;
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.Defect;
using ralbeRio.Service.Entity.UI.File.Defect;
using ralbeRio.Service.Entity.Validation.Common;

// ReSharper disable once CheckNamespace
namespace ralbeRio.Service.Entity.Validation.UI.File.Defect
{
    public class RequestDefectFileGetByIdValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<DefectFileGetByIdRequest>
    {
        public RequestDefectFileGetByIdValidator()
        {
            RuleFor(x => x.FileId).GreaterThan(0);
        }
    }
}
