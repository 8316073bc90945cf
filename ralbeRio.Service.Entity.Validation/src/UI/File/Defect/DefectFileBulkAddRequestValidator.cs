/*
 * Checks a bulk file add on top of the base validator's rules: Files must be non-null and hold at
 * least one item.
 */
using System.Security.Claims;
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.Defect;
using ralbeRio.Service.Entity.UI.File.Defect;
using ralbeRio.Service.Entity.Validation.Common;

// ReSharper disable once CheckNamespace
namespace ralbeRio.Service.Entity.Validation.UI.File.Defect
{
    public class DefectFileBulkAddRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<DefectFileBulkAddRequest>
    {
        public DefectFileBulkAddRequestValidator()
        {
            RuleFor(x => x.Files).NotEmpty();
            // Runs FileForAddValidator on every item in Files, so one bad entry fails the whole
            // request.
            RuleFor(x => x.Files).SetCollectionValidator(new FileForAddValidator());
        }
    }
}
