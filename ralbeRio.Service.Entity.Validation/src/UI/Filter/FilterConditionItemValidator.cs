/*
 * Validates one filter condition: Field and Caption must be 1 to 100 characters and Condition 1 to
 * 20. The filter post and patch validators apply it to every item of a non-empty Conditions
 * collection.
 */
using System;
using System.Linq;
using ralbeRio.Service.Entity.UI.Filter;
using ralbeRio.Service.Entity.Validation.Common;
using ralbeRio.Service.Entity.Validation.Common.Interfaces;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.Filter
{
    public class FilterConditionItemValidator : BaseValidator<ConditionItem>, IDtoValidator
    {
        public FilterConditionItemValidator()
        {
            RuleFor(x => x.Field)
                .Length(1, 100)
                .WithMessage(MessagesForValidators.FilterConditionItemFieldMessage);

            RuleFor(x => x.Caption)
                .Length(1, 100)
                .WithMessage(MessagesForValidators.FilterConditionItemCaptionMessage);

            RuleFor(x => x.Condition)
                .Length(1, 20)
                .WithMessage(MessagesForValidators.FilterConditionItemConditionMessage);

            // Value must hold at least one entry unless Condition is "is empty" or "is not empty",
            // compared ignoring case. So "Is Empty" with a null Value passes, while "equals" with
            // an empty Value fails.
            RuleFor(x => x.Value)
                .Must(collection => collection != null && collection.Any())
                .When(x => !string.Equals(x.Condition, "is empty", StringComparison.CurrentCultureIgnoreCase)
                           && !string.Equals(x.Condition, "is not empty", StringComparison.CurrentCultureIgnoreCase),
                    ApplyConditionTo.AllValidators)
                .WithMessage(MessagesForValidators.FilterConditionItemValueMessage);
        }
    }
}
