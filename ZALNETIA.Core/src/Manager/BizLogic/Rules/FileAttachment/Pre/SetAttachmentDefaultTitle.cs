/*
 * Fills in a missing attachment title from its file name and leaves any non-blank title untouched.
 */
namespace ZALNETIA.Core.Manager.BizLogic.Rules.FileAttachment.Pre
{
    using ZALNETIA.Common.Domain;
    using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

    public class SetAttachmentDefaultTitle : IBizPreRule<ZALNETIA.Common.Domain.FileAttachment>
    {
        public ZALNETIA.Common.Domain.FileAttachment Process(ZALNETIA.Common.Domain.FileAttachment newEntity, ZALNETIA.Common.Domain.FileAttachment oldEntity)
        {
            if (newEntity == null) return null;

            //Set the title to the file name if the title is not specified
            if (string.IsNullOrWhiteSpace(newEntity.Title))
            {
                // Names over 255 characters are cut to 252 and given an ellipsis, so a
                // 300-character name yields a 255-character title; shorter names are copied whole.
                newEntity.Title = 
                    newEntity.FileName.Length > 255 ? newEntity.FileName.Substring(0, 252) + "..." : newEntity.FileName;
            }

            return newEntity;
        }
    }
}
