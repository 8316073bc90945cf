/*
 * Validates ContactComboElementsForLinkingGetRequest with the inherited project-specific rules
 * plus a check that FolderId is not negative, so 0 passes and -1 fails.
 */
using ralbeRio.Service.Entity.UI.Contact;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.Contact
{
    public class ContactComboElementsForLinkingGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<ContactComboElementsForLinkingGetRequest>
    {
        public ContactComboElementsForLinkingGetRequestValidator()
        {
            RuleFor(x => x.FolderId).GreaterThanOrEqualTo(0);
        }
    }
}
