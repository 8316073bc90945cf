/*
 * Declares a validator for TestTestRunItemHistoryGetRequest that adds no rules of its own, so only
 * the checks of its project base validator apply.
 */
using ralbeRio.Service.Entity.UI.RunHistory;

using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.RunHistory
{
    // ReSharper disable once InconsistentNaming
    public class TestRunHistoryGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestTestRunItemHistoryGetRequest>
    {
        public TestRunHistoryGetRequestValidator()
        {
        }
    }
}
