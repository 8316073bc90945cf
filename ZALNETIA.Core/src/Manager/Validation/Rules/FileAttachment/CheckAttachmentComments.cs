/*
 * Limits a file attachment's Comments to 8000 characters, throwing ArgumentException when that is
 * exceeded. Null comments and a null entity pass.
 */
using System;
using ZALNETIA.Common.Domain;
using ServiceStack.FluentValidation;

namespace ZALNETIA.Core.Manager.Validation.Rules.FileAttachment
{
    public class CheckAttachmentComments : ValidationsBase<Common.Domain.FileAttachment>
    {
        public const int CommentsMaxChars = 8000;

        public override void Check(Common.Domain.FileAttachment newEntity, Common.Domain.FileAttachment oldEntity)
        {
            if (newEntity == null)
                return;

            // Exactly 8000 characters pass; 8001 fail.
            if (newEntity.Comments != null && newEntity.Comments.Length > CommentsMaxChars)
            {
                throw new ArgumentException($"The length of the comment is greater than {CommentsMaxChars}.");
            }
        }
    }
}
