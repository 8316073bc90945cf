using ralbeRio.Service.Entity.UI.LinkedItem.Contact;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.LinkedItem.Contact
{
    /// <summary>
    /// Validator for Contact Liked Item Delete Request.
    /// </summary>
    /// <seealso cref="EntityIdAndProjectSpecificDtoRequestBaseValidator{ContactLinkedItemDeleteRequest}" />
    public class ContactLinkedItemDeleteRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ContactLinkedItemDeleteRequest>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ContactLinkedItemDeleteRequestValidator"/> class.
        /// </summary>
        public ContactLinkedItemDeleteRequestValidator()
        {
            // Only the link id is checked here, and it must be 1 or more; the entity and project
            // rules come from the base validator.
            RuleFor(x => x.LinkId).GreaterThan(0);
        }
    }
}
