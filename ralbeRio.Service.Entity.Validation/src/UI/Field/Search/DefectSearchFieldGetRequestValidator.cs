/*
 * Validates the defect search field get request. Its empty constructor means all rules are
 * inherited from ProjectSpecificDtoRequestBaseValidator.
 */
using ralbeRio.Service.Entity.Validation.UI.Field.Search;
using ServiceStack.FluentValidation;
using UIFieldSearch = ralbeRio.Service.Entity.UI.Field.Search;

namespace ralbeRio.Service.Entity.Validation.UI.Field.Search
{
    public class DefectSearchFieldGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<UIFieldSearch.DefectSearchFieldGetRequest>
    {
        public DefectSearchFieldGetRequestValidator()
        {
        }
    }
}
