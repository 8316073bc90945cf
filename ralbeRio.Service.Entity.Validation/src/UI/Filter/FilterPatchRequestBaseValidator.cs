/*
 * Holds the filter rules for a patch request. Title is length-checked only when it has
 * non-whitespace text, and Conditions must contain at least one item, each checked by
 * FilterConditionItemValidator. FilterPatchRequestValidator runs it and merges its errors.
 */
using System.Linq;
using ralbeRio.Service.Entity.UI.Filter;
using ralbeRio.Service.Entity.Validation.Common;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.Filter
{
    public class FilterPatchRequestBaseValidator<T> : BaseValidator<T> where T : BaseFilterPatchRequest
    {
        public FilterPatchRequestBaseValidator()
        {
            RuleFor(x => x.Title)
                .Length(1, 255)
                .When(x => NotNullOrWhitespace(x.Title), ApplyConditionTo.AllValidators)
                .WithName("Filter Name")
                .WithMessage(MessagesForValidators.MaxLengthMessage);

            RuleFor(x => x.Conditions)
                .Must(collection => collection != null && collection.Any())
                .WithMessage(MessagesForValidators.FilterConditionsMessage);

            // The item validator is attached only for a non-empty collection, so a null or empty
            // Conditions is reported once, by the rule above.
            When(
                request => request.Conditions != null && request.Conditions.Any(),
                () =>
                {
                    RuleFor(request => request.Conditions)
                        .SetCollectionValidator(new FilterConditionItemValidator());
                }
            );
        }
    }
}
