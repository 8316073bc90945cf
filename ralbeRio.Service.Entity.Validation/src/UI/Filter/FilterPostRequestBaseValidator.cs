/*
 * Holds the filter rules for a post request, run through FilterPostRequestValidator. Unlike the
 * patch version, Title is always checked, so an empty title fails the 1 to 255 length rule.
 */
using System.Linq;
using ralbeRio.Service.Entity.UI.Filter;
using ralbeRio.Service.Entity.Validation.Common;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.Filter
{
    public class FilterPostRequestBaseValidator<T> : BaseValidator<T> where T : BaseFilterPostRequest
    {
        public FilterPostRequestBaseValidator()
        {
            RuleFor(x => x.Title)
                .Length(1, 255)
                .WithName("Filter Name")
                .WithMessage(MessagesForValidators.MaxLengthMessage);

            RuleFor(x => x.Conditions)
                .Must(collection => collection != null && collection.Any())
                .WithMessage(MessagesForValidators.FilterConditionsMessage);

            // Conditions are checked item by item only when the collection is non-empty. Otherwise
            // only the Must rule above reports the problem.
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
