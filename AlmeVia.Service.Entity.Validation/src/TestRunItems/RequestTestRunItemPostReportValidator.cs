/*
 * Validates posting a report for a test run item: the inherited base rules plus a positive ItemId,
 * so ItemId 0 fails.
 */
using ServiceStack.FluentValidation;
using AlmeVia.Service.Entity.TestRunItems;

namespace AlmeVia.Service.Entity.Validation.TestRunItems
{
    public class RequestTestRunItemPostReportValidator
    : IdentifiableAndProjectSpecificDtoRequestBaseValidator<RequestTestRunItemPostReport>
    {
        public RequestTestRunItemPostReportValidator()
        {
            RuleFor(x => x.ItemId).GreaterThan(0);
        }
    }
}
