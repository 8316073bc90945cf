using ralbeRio.Service.Entity.UI.LinkedItem.Contact;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.LinkedItem.Contact
{
    /// <summary>
    /// Validator for Contact Liked Item Get Request.
    /// </summary>
    /// <seealso cref="EntityIdAndProjectSpecificDtoRequestBaseValidator{ContactLinkedItemGetRequest}" />
    public class ContactLinkedItemGetRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ContactLinkedItemGetRequest>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ContactLinkedItemGetRequestValidator"/> class.
        /// </summary>
        public ContactLinkedItemGetRequestValidator()
        {
            // Limit and Offset are optional: a missing value passes, while a present value must be
            // 0 or more, so a Limit of 0 is accepted.
            RuleFor(t => t.Limit).GreaterThanOrEqualTo(0).When(t => t.Limit.HasValue);
            RuleFor(t => t.Offset).GreaterThanOrEqualTo(0).When(t => t.Offset.HasValue);
        }
    }
}
