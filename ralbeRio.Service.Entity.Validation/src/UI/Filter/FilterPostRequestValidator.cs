/*
 * Combines the rules inherited from ProjectSpecificDtoRequestBaseValidator with the filter post
 * rules from FilterPostRequestBaseValidator.
 */
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.Filter;

namespace ralbeRio.Service.Entity.Validation.UI.Filter
{
    public class FilterPostRequestValidator<T> : ProjectSpecificDtoRequestBaseValidator<T> where T : BaseFilterPostRequest, IProjectSpecificDto
    {
        public FilterPostRequestValidator()
        {
            AddRule(new ServiceStack.FluentValidation.Internal.DelegateValidator<T>(x =>
            {
                // Built afresh on each validation, and its failures are appended to this
                // validator's own.
                var validator = new FilterPostRequestBaseValidator<T>();
                return validator.Validate(x).Errors;
            }));
        }
    }
}
