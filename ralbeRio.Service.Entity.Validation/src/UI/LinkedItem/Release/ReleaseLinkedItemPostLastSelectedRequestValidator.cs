using ralbeRio.Service.Entity.UI.LinkedItem.Release;
using ralbeRio.Service.Entity.Validation.Common;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.LinkedItem.Release
{
    /// <summary>
    /// Entity Release Linked Item Post Last Selected Request Validator.
    /// </summary>
    public class ReleaseLinkedItemPostLastSelectedRequestValidator : ProjectSpecificDtoRequestBaseValidator<ReleaseLinkedItemPostLastSelectedRequest>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public ReleaseLinkedItemPostLastSelectedRequestValidator()
        {
        }
    }
}
