/*
 * Limits a file attachment's Title to 255 characters, throwing ArgumentException when that is
 * exceeded. A null title and a null entity pass.
 */
using System;
using ZALNETIA.Common.Domain;
using ServiceStack.FluentValidation;

namespace ZALNETIA.Core.Manager.Validation.Rules.FileAttachment
{
    public class CheckAttachmentTitle : ValidationsBase<Common.Domain.FileAttachment>
    {
        public const int TitleMaxChars = 255;

        public override void Check(Common.Domain.FileAttachment newEntity, Common.Domain.FileAttachment oldEntity)
        {
            if (newEntity == null)
                return;

            // Exactly 255 characters pass; 256 fail.
            if (newEntity.Title != null && newEntity.Title.Length > TitleMaxChars)
            {
                throw new ArgumentException($"The length of the title is greater than {TitleMaxChars}.");
            }
        }
    }
}
