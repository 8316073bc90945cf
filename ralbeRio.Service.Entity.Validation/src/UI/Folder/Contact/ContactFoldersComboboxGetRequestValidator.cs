/*
 * Validates ContactFoldersComboboxGetRequest using only the rules inherited from
 * ProjectSpecificDtoRequestBaseValidator. The constructor adds none of its own.
 */
using ralbeRio.Service.Entity.UI.Folder.Contact;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.Folder.Contact
{
    public class ContactFoldersComboboxGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<ContactFoldersComboboxGetRequest>
    {
        public ContactFoldersComboboxGetRequestValidator()
        {
        }
    }
}
