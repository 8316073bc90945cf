/*
 * Rejects a folder whose description is longer than 1000 characters; a deletion (null new folder)
 * always passes.
 */
using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Extensions;

namespace ZALNETIA.Core.Manager.Validation.Rules.Folder
{
    public class CheckFolderDescription : ValidationsBase<Common.Domain.Folder>
    {
        public const int FolderDescrMaxChars = 1000;

        public override void Check(Common.Domain.Folder newEntity, Common.Domain.Folder oldEntity)
        {
            if (newEntity == null)
            {
                return;
            }

            // A null description gives a null length, and the lifted comparison is then false, so
            // it passes. A description of 1000 characters passes and one of 1001 throws.
            if (newEntity.Description?.Length > FolderDescrMaxChars)
            {
                throw new ArgumentException($"The length of the folder description is greater than {FolderDescrMaxChars}.");
            }
        }
    }
}
