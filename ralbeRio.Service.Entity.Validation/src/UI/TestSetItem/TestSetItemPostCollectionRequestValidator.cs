/*
 * Requires the Items collection to be present on top of the base checks. An empty collection still
 * passes, and this class does not validate the individual items.
 */
using ralbeRio.Service.Entity.UI.TestSetItem;
using ralbeRio.Service.Entity.Validation.Common;
using ServiceStack.FluentValidation;


namespace ralbeRio.Service.Entity.Validation.UI.TestSetItem
{
    public class TestSetItemPostCollectionRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestSetItemPostCollectionRequest>
    {
        public TestSetItemPostCollectionRequestValidator()
        {
            RuleFor(x => x.Items).NotNull();
        }
    }
}
