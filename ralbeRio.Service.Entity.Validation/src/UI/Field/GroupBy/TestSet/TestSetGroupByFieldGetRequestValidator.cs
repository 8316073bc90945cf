/*
 * Adds no rules of its own, so this request is checked only by whatever the project-specific base
 * validator defines.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.Field.GroupBy.TestSet;

namespace ralbeRio.Service.Entity.Validation.UI.Field.GroupBy.TestSet
{
    public class TestSetGroupByFieldGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestSetGroupByFieldGetRequest>
    {
        public TestSetGroupByFieldGetRequestValidator()
        {
        }
    }
}
