/*
 * Validates a release combo-elements linking request with the base project rules plus a
 * non-negative folder id.
 */
using ServiceStack.FluentValidation;

using ralbeRio.Service.Entity.UI.Release;


namespace ralbeRio.Service.Entity.Validation.UI.Release
{
    /// <summary>
    /// Validation of <see cref="ReleaseComboElementsForLinkingGetRequest"/>
    /// </summary>
    public class ReleaseComboElementsForLinkingGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<ReleaseComboElementsForLinkingGetRequest>
    {
        public ReleaseComboElementsForLinkingGetRequestValidator() : base()
        {
            // Zero is accepted, so only negative values such as -1 fail.
            RuleFor(x => x.FolderId).GreaterThanOrEqualTo(0);
        }
    }
}
