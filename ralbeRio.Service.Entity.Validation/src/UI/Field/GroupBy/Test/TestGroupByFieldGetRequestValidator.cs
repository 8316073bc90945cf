/*
 * Validates the test group-by field get request. The constructor adds no rules, so every check
 * comes from ProjectSpecificDtoRequestBaseValidator.
 */
using Entity = ralbeRio.Service.Entity;
using ralbeRio.Service.Entity.Validation.UI.Field.GroupBy.Test;
using ServiceStack.FluentValidation;
using UIFieldGroupTest = ralbeRio.Service.Entity.UI.Field.GroupBy.Test;

namespace ralbeRio.Service.Entity.Validation.UI.Field.GroupBy.Test
{
    public class TestGroupByFieldGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<UIFieldGroupTest.TestGroupByFieldGetRequest>
    {
        public TestGroupByFieldGetRequestValidator()
        {
        }
    }
}
