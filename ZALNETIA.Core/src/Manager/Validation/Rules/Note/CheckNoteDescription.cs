using System;
using Messages = ZALNETIA.Common.Constants.ErrorMessages.InternalApi;

namespace ZALNETIA.Core.Manager.Validation.Rules.Note
{
    /// <summary>
    /// A saved note must have text, and at most <see cref="DescriptionMaxLength"/> characters.
    /// </summary>
    public class CheckNoteDescription : ValidationsBase<ZALNETIA.Common.Domain.Note>
    {
        /// <summary>
        /// 1048576 is 1024 * 1024, the limit used for the other long text fields.
        /// </summary>
        public const int DescriptionMaxLength = 1048576;

        public override void Check(ZALNETIA.Common.Domain.Note newEntity, ZALNETIA.Common.Domain.Note oldEntity)
        {
            if (newEntity == null)
            {
                return;
            }

            if (string.IsNullOrWhiteSpace(newEntity.Description))
            {
                throw new Exception(Messages.NoteDescriptionIsEmpty);
            }

            if (newEntity.Description.Length > DescriptionMaxLength)
            {
                throw new Exception(string.Format(Messages.NoteDescriptionLenIsGreaterThan, DescriptionMaxLength));
            }
        }
    }
}
