/*
 * Validates the test search field get request. The empty constructor means this request gets only
 * the checks from ProjectSpecificDtoRequestBaseValidator.
 */
using Entity = ralbeRio.Service.Entity;
using ralbeRio.Service.Entity.Validation.UI.Field.Search;
using ServiceStack.FluentValidation;
using UIFieldSearch = ralbeRio.Service.Entity.UI.Field.Search;

namespace ralbeRio.Service.Entity.Validation.UI.Field.Search
{
    public class TestSearchFieldGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<UIFieldSearch.TestSearchFieldGetRequest>
    {
        public TestSearchFieldGetRequestValidator()
        {
        }
    }
}
