/*
 * Validates the project search field get request. Like the dept-person validator, it extends
 * BaseValidator instead of the project-specific base and defines no rules itself.
 */
using ralbeRio.Service.Entity.Validation.UI.Field.Search;
using Entity = ralbeRio.Service.Entity;
using ServiceStack.FluentValidation;
using UIFieldSearch = ralbeRio.Service.Entity.UI.Field.Search;

namespace ralbeRio.Service.Entity.Validation.UI.Field.Search
{
    public class ProjectSearchFieldGetRequestValidator : BaseValidator<UIFieldSearch.ProjectSearchFieldGetRequest>
    {
        public ProjectSearchFieldGetRequestValidator()
        {
        }
    }
}
