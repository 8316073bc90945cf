/*
 * Validates one choice list update item and each string value it contains.
 */
namespace ralbeRio.Service.Entity.Validation.UI.ChoiceList
{
    using ServiceStack.FluentValidation;
    using ralbeRio.Service.Entity.UI.ChoiceList;

    public class ChoiceListUpdateItemValidator : BaseValidator<ChoiceListUpdateItem>
    {
        public ChoiceListUpdateItemValidator()
        {
            // NotEmpty rejects null, empty and whitespace-only names.
            RuleFor(x => x.Name).NotEmpty();
            // A null Values list fails NotNull, and every element of a non-null list is checked by
            // ChoiceListValueValidator.
            RuleFor(x => x.Values).NotNull().SetCollectionValidator(new ChoiceListValueValidator());
        }
    }

    public class ChoiceListValueValidator : BaseValidator<string>
    {
        public ChoiceListValueValidator() : base()
        {
            // The rule targets the string itself, so WithName gives error messages a readable
            // property name. Null fails, an empty string passes, and 101 characters fail.
            RuleFor(x => x).NotNull().Length(0, 100).WithName("Value");
        }
    }
}
