using ralbeRio.Service.Entity.UI.LinkedItem.Release;
using ralbeRio.Service.Entity.Validation.Common;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.LinkedItem.Release
{
    /// <summary>
    /// Entity Release Linked Item Get Last Selected Request Validator.
    /// </summary>
    public class ReleaseLinkedItemGetLastSelectedRequestValidator : ProjectSpecificDtoRequestBaseValidator<ReleaseLinkedItemGetLastSelectedRequest>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public ReleaseLinkedItemGetLastSelectedRequestValidator()
        {
        }
    }
}
