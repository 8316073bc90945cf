/*
 * Validates the dept-person search field get request. It derives from BaseValidator rather than
 * the project-specific base, and its constructor adds no rules.
 */
using ralbeRio.Service.Entity.Validation.UI.Field.Search;
using ServiceStack.FluentValidation;
using UIFieldSearch = ralbeRio.Service.Entity.UI.Field.Search;

namespace ralbeRio.Service.Entity.Validation.UI.Field.Search
{
    public class DeptPersonSearchFieldGetRequestValidator : BaseValidator<UIFieldSearch.DeptPersonSearchFieldGetRequest>
    {
        public DeptPersonSearchFieldGetRequestValidator()
        {
        }
    }
}
