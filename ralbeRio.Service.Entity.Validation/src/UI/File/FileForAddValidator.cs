using System;
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.File;
using ralbeRio.Service.Entity.Validation.Common;

namespace ralbeRio.Service.Entity.Validation.UI.File
{
    /// <summary>
    /// Checks one entry of a bulk-add Files array. A file refers to content uploaded before as a
    /// temporary file; a link (FileType "Link", any case) has no content and FileName holds the
    /// address.
    /// </summary>
    public class FileForAddValidator : BaseValidator<FileForAdd>
    {
        public FileForAddValidator()
        {
            RuleFor(x => x.FileType).Must(NotNullOrWhitespace).WithMessage(MessagesForValidators.FileTypeMessage);
            // File name length must be 1 to 255, so an empty name fails.
            RuleFor(x => x.FileName).Length(1, 255).WithMessage(MessagesForValidators.FileNameFieldMessage);
            RuleFor(x => x.TemporaryFileName).Must(NotNullOrWhitespace)
                .WithMessage(MessagesForValidators.NonEmptyStringFieldMessage, x => "TemporaryFileName")
                .When(x => !IsLink(x.FileType));
            RuleFor(x => x.Title).Length(0, 255).When(x => x.Title != null);
            RuleFor(x => x.Comments).Length(0, 8000).When(x => x.Comments != null);
        }

        private static bool IsLink(string fileType) =>
            string.Equals(fileType?.Trim(), "Link", StringComparison.OrdinalIgnoreCase);
    }
}
