/*
 * Validates the name of a new or edited folder. The name must not be blank, must be at most 255
 * characters and must contain none of the ForbiddenChars. Deletions pass untouched.
 */
using System;
using System.Linq;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Extensions;

namespace ZALNETIA.Core.Manager.Validation.Rules.Folder
{
    public class CheckFolderName : ValidationsBase<Common.Domain.Folder>
    {
        public const int FolderNameMaxChars = 255;

        public static readonly char[] ForbiddenChars = new[] { '\\', '/', '?', ':', '*', '>', '<', '|', '"' };

        public override void Check(Common.Domain.Folder newEntity, Common.Domain.Folder oldEntity)
        {
            if (newEntity == null)
            {
                return;
            }

            // This check comes first, so the length and character checks below never read a null
            // name. A name made only of spaces also fails here.
            if (string.IsNullOrWhiteSpace(newEntity.FolderName))
            {
                throw new ArgumentException("The Folder Name field is empty.");
            }

            if (newEntity.FolderName.Length > FolderNameMaxChars)
            {
                throw new ArgumentException($"The length of the folder name is greater than {FolderNameMaxChars}.");
            }

            // A single forbidden character rejects the whole name; for example, "a/b" fails on
            // '/'.
            if (ForbiddenChars.Any(c => newEntity.FolderName.Contains(c)))
            {
                throw new ArgumentException($"A folder name can contain only alphanumeric characters. It cannot include [{string.Join(", ", ForbiddenChars)}] or extended characters.");
            }
        }
    }
}
