/*
 * Adds one rule to the base validator's rules: FileId must be positive, so 0 or -1 fails while 1
 * passes.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.File.Defect;

namespace ralbeRio.Service.Entity.Validation.UI.File.Defect
{
    public class DefectFileDownloadRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<DefectFileDownloadRequest>
    {
        public DefectFileDownloadRequestValidator()
        {
            RuleFor(x => x.FileId).GreaterThan(0);
        }
    }
}
