/*
 * Validates both file names of an attachment after decoding each one with the injected Unicode
 * converter. Each must be non-blank and at most 255 characters. When the two decoded names differ,
 * the plain file name is also checked for characters that a file name cannot contain. Each failure
 * throws ArgumentException, and checks stop at the first one.
 */
using System;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Business;

namespace ZALNETIA.Core.Manager.Validation.Rules.FileAttachment
{
    public class CheckAttachmentFileName : ValidationsBase<Common.Domain.FileAttachment>
    {
        private readonly IUnicodeConverter _unicodeConverter;

        public CheckAttachmentFileName(
            IUnicodeConverter unicodeConverter)
        {
            _unicodeConverter = unicodeConverter;
        }

        public override void Check(Common.Domain.FileAttachment newEntity, Common.Domain.FileAttachment oldEntity)
        {
            if (newEntity == null)
                return;

            // Decoding happens first, so the blank and length checks apply to the decoded text and
            // not to the stored form.
            string fileName = _unicodeConverter.Decode(newEntity.FileName);
            string fileNameZipped = _unicodeConverter.Decode(newEntity.FileNameZipped);

            if (string.IsNullOrWhiteSpace(fileName))
            {
                throw new ArgumentException("The File Name field is empty.");
            }
            if (string.IsNullOrWhiteSpace(fileNameZipped))
            {
                throw new ArgumentException("The field 'FileNameZipped' is empty.");
            }

            // A name of exactly 255 characters passes; 256 fails.
            const int maxNameLength = 255;

            if (fileName.Length > maxNameLength)
            {
                throw new ArgumentException($"The length of the file name is greater than {maxNameLength}.");
            }
            if (fileNameZipped.Length > maxNameLength)
            {
                throw new ArgumentException($"The length of the zipped file name is greater than {maxNameLength}.");
            }

            // When the decoded names are equal, the character check is skipped entirely. For
            // example, "a:b" passes if FileNameZipped also decodes to "a:b".
            if (fileName != fileNameZipped)
            {
                // Each character listed in the message is rejected.
                if (fileName.Contains("%") || fileName.Contains("\"") || fileName.Contains(@"\")
                    || fileName.Contains("/") || fileName.Contains("?") || fileName.Contains(":")
                    || fileName.Contains("*") || fileName.Contains("|") || fileName.Contains("<")
                    || fileName.Contains(">"))
                {
                    throw new ArgumentException(@"A file name cannot contain the following characters: %, \, /, ?, :, *, >, <, |, "". Please rename your file.");
                }
            }
        }
    }
}
