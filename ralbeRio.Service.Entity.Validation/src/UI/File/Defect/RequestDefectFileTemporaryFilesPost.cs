/*
 * Validates DefectFileTemporaryFilesPostRequest using only rules inherited from
 * ProjectSpecificDtoRequestBaseValidator.
 */
using ZALNETIA.Common;
using ralbeRio.Service.Entity.UI.File.Defect;

namespace ralbeRio.Service.Entity.Validation.UI.File.Defect
{
    public class RequestDefectFileTemporaryFilesPost : ProjectSpecificDtoRequestBaseValidator<DefectFileTemporaryFilesPostRequest>
    {
        /// <summary>
        /// The constructor body is empty, so this class registers no request-specific rules.
        /// </summary>
        public RequestDefectFileTemporaryFilesPost()
        {
        }
    }
}
