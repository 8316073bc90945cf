/*
 * Validates thumbnail requests for temporary files using the project-specific base validator
 * instead of the entity-id one the other file validators use; FileName and TemporaryFileName must
 * each pass NotNullOrWhitespace.
 */
#region Using Directives

using System.Diagnostics.CodeAnalysis;
using ralbeRio.Service.Entity.UI.File.TemporaryFiles;
using ralbeRio.Service.Entity.Validation.Common;
using ServiceStack.FluentValidation;

#endregion

namespace ralbeRio.Service.Entity.Validation.UI.File.TemporaryFiles
{

    public class TemporaryFileThumbnailGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<TemporaryFileThumbnailGetRequest>
    {
        [SuppressMessage("ReSharper", "HeapView.BoxingAllocation")]
        public TemporaryFileThumbnailGetRequestValidator()
        {
            // The second WithMessage argument passes the field name as a format argument to
            // NonEmptyStringFieldMessage, so each failure names the field it came from.
            this.RuleFor(x => x.FileName).Must(NotNullOrWhitespace).WithMessage(MessagesForValidators.NonEmptyStringFieldMessage, x => "FileName");
            this.RuleFor(x => x.TemporaryFileName).Must(NotNullOrWhitespace).WithMessage(MessagesForValidators.NonEmptyStringFieldMessage, x => "TemporaryFileName");
        }

    }
}
