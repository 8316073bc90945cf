/*
 * Validates test host run item history requests by requiring a positive Id in addition to the
 * rules of the project base validator.
 */
using ralbeRio.Service.Entity.UI.RunHistory;

using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.RunHistory
{
    // ReSharper disable once InconsistentNaming
    public class TestHostRunItemHistoryGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestHostRunItemHistoryGetRequest>
    {
        public TestHostRunItemHistoryGetRequestValidator()
        {
            // Zero and negative ids fail, so 1 is the smallest accepted Id.
            RuleFor(x => x.Id).GreaterThan(0);
        }
    }
}
