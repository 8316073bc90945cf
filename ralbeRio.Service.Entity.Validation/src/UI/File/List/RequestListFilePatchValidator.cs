/*
 * Validates a partial file update. FileId must be above zero, while Title, Comments and FileName
 * are length-checked only when their When condition holds, so omitted fields pass.
 */
using ralbeRio.Service.Entity.Validation.UI.File.List;
using Entity = ralbeRio.Service.Entity;
using ServiceStack.FluentValidation;
using UIFileList = ralbeRio.Service.Entity.UI.File.List;
using ralbeRio.Service.Entity.Validation.Common;

namespace ralbeRio.Service.Entity.Validation.UI.File.List
{
    public class RequestListFilePatchValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<UIFileList.ListFilePatchRequest>
    {
        /// <summary>
        /// A null field fails its When guard and the rule is skipped, which lets a patch change
        /// only some fields. A 300-character Title fails the 1 to 255 range, and Comments has only
        /// an 8000-character upper bound.
        /// </summary>
        public RequestListFilePatchValidator()
        {
            // Validate FileId: it must be grater than 0
            RuleFor(x => x.FileId).GreaterThan(0);

            // Validate Title
            RuleFor(t => t.Title)
                .Length(1, 255)
                .When(t => t.Title != null && NotNullOrWhitespace(t.Title));

            // Validate Comments
            RuleFor(t => t.Comments)
                .Length(0, 8000)
                .When(t => t.Comments != null && NotNullOrWhitespace(t.Comments));

            // Validate FileName
            RuleFor(t => t.FileName)
                .Length(1, 255)
                .When(t => t.FileName != null && NotNullOrWhitespace(t.FileName));
        }
    }
}
