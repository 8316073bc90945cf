/*
 * Validates the test set search field get request. Its rules come solely from
 * ProjectSpecificDtoRequestBaseValidator, since none are added here.
 */
using ralbeRio.Service.Entity.Validation.UI.Field.Search;
using ServiceStack.FluentValidation;
using UIFieldSearch = ralbeRio.Service.Entity.UI.Field.Search;

namespace ralbeRio.Service.Entity.Validation.UI.Field.Search
{
    public class TestSetSearchFieldGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<UIFieldSearch.TestSetSearchFieldGetRequest>
    {
        public TestSetSearchFieldGetRequestValidator()
        {
        }
    }
}
