/*
 * Combines the rules inherited from EntityIdAndProjectSpecificDtoRequestBaseValidator with the
 * filter patch rules, which sit in a separate validator class.
 */
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.Filter;

namespace ralbeRio.Service.Entity.Validation.UI.Filter
{
    public class FilterPatchRequestValidator<T> : EntityIdAndProjectSpecificDtoRequestBaseValidator<T> where T : BaseFilterPatchRequest, IProjectSpecificDto
    {
        public FilterPatchRequestValidator()
        {
            AddRule(new ServiceStack.FluentValidation.Internal.DelegateValidator<T>(x =>
            {
                // A new base validator is built on every validation, and its failures are added to
                // this validator's result.
                var validator = new FilterPatchRequestBaseValidator<T>();
                return validator.Validate(x).Errors;
            }));
        }
    }
}
