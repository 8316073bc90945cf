using ralbeRio.Service.Entity.UI.LinkedItem.List.ComboForLinking;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.LinkedItem.List
{
    /// <summary>
    /// Validator for getting items from a combo list manager.
    /// </summary>
    /// <seealso cref="ProjectSpecificDtoRequestBaseValidator{ListsComboElementsForLinkingGetRequest}" />
    public class ListsComboElementsForLinkingGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<ListsComboElementsForLinkingGetRequest>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ListsComboElementsForLinkingGetRequestValidator"/> class.
        /// </summary>
        public ListsComboElementsForLinkingGetRequestValidator()
        {
            // A list manager id of 0 or below is rejected; the project rules come from the base
            // validator.
            RuleFor(x => x.ListManagerId).GreaterThan(0);
        }
    }
}
