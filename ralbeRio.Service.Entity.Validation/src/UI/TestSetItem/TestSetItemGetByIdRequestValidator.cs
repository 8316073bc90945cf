/*
 * Adds one rule to the entity-id-and-project base checks for a TestSetItemGetByIdRequest:
 * TestSetItemId must be strictly positive, so 0 fails.
 */
using ralbeRio.Service.Entity.UI.TestSetItem;
using ralbeRio.Service.Entity.Validation.Common;
using ServiceStack.FluentValidation;


namespace ralbeRio.Service.Entity.Validation.UI.TestSetItem
{
    public class TestSetItemGetByIdRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestSetItemGetByIdRequest>
    {
        public TestSetItemGetByIdRequestValidator()
        {
            RuleFor(x => x.TestSetItemId).GreaterThan(0);
        }
    }
}
