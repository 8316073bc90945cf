/*
 * Validates a partial update of a file: FileId must be positive, and Title, Comments and FileName
 * are length-checked only when supplied.
 */
using System.Security.Claims;
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.Defect;
using ralbeRio.Service.Entity.UI.File.Defect;
using ralbeRio.Service.Entity.Validation.Common;

// ReSharper disable once CheckNamespace
namespace ralbeRio.Service.Entity.Validation.UI.File.Defect
{
    public class RequestDefectFilePatchValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<DefectFilePatchRequest>
    {
        public RequestDefectFilePatchValidator()
        {
            RuleFor(x => x.FileId).GreaterThan(0);

            // The When guard skips the length check for a null value or one that
            // NotNullOrWhitespace rejects; otherwise the check runs, so a 300-character title
            // fails.
            RuleFor(t => t.Title).Length(1, 255).When(t => t.Title != null && NotNullOrWhitespace(t.Title));
            RuleFor(t => t.Comments).Length(0, 8000).When(t => t.Comments != null && NotNullOrWhitespace(t.Comments));
            RuleFor(t => t.FileName).Length(1, 255).When(t => t.FileName != null && NotNullOrWhitespace(t.FileName));
        }
    }
}
