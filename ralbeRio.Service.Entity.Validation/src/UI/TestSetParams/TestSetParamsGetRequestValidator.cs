/*
 * Adds no rules of its own, leaving a TestSetParamsGetRequest to the entity-id-and-project checks
 * of its base validator.
 */
using ralbeRio.Service.Entity.UI.TestParams.TestSet;
using ralbeRio.Service.Entity.Validation.Common;
using ServiceStack.FluentValidation;


namespace ralbeRio.Service.Entity.Validation.UI.TestSetParams
{
    public class TestSetParamsGetRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestSetParamsGetRequest>
    {
        public TestSetParamsGetRequestValidator()
        {
        }
    }
}
