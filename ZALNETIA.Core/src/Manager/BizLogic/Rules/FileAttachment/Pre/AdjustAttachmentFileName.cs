/*
 * Normalizes the three name fields of an attachment before it is saved and rejects names that are
 * still too long. Process checks the entity code against the request context first. It then runs
 * FileName, FileNameZipped and LinkName through AdjustFileName, and only afterwards applies the
 * 255-character limit, so the limit measures the adjusted text rather than the posted text.
 */
namespace ZALNETIA.Core.Manager.BizLogic.Rules.FileAttachment.Pre
{
    using System;
    using ZALNETIA.Common;
    using ZALNETIA.Common.Contracts;
    using ZALNETIA.Common.Domain;
    using ZALNETIA.Common.Extensions;
    using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

    public class AdjustAttachmentFileName : IBizPreRule<ZALNETIA.Common.Domain.FileAttachment>
    {
        private readonly ILorbevelRequestContext _context;

        public AdjustAttachmentFileName(ILorbevelRequestContext context)
        {
            _context = context;
        }

        public ZALNETIA.Common.Domain.FileAttachment Process(ZALNETIA.Common.Domain.FileAttachment newEntity, ZALNETIA.Common.Domain.FileAttachment oldEntity)
        {
            if (newEntity == null) return null;
            BizRulesHelper.CheckEntityCodeEquality(_context, newEntity);

            newEntity.FileName = AdjustFileName(newEntity.FileName);
            newEntity.FileNameZipped = AdjustFileName(newEntity.FileNameZipped);
            newEntity.LinkName = AdjustFileName(newEntity.LinkName);

            // Only FileName and FileNameZipped are limited; LinkName is adjusted but may be any
            // length.
            if (newEntity.FileName.Length > 255)
                throw new ArgumentException(string.Format("The length of the file name is greater than {0}.", 255));

            if (newEntity.FileNameZipped.Length > 255)
                throw new ArgumentException(string.Format("The length of the zipped file name is greater than {0}.", 255));

            return newEntity;

        }
        /// <summary>
        /// Returns either the input or the string form of a Uri parsed from it. For an absolute
        /// address this form can differ from the input, for example in a lowercased scheme and
        /// host. Text that does not parse as a relative or absolute URI is returned as given.
        /// </summary>
        private string AdjustFileName(string fileName)
        { 
            // Do not adjust file names posted from runtime-files section
            if (TestParamsHelper.StringHasParams(fileName))
                return fileName; 

            if (Uri.TryCreate(fileName, UriKind.RelativeOrAbsolute, out var uri))
            {
                return uri.ToString();
            }
            return fileName;
        }
    }
}
