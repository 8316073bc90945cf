using AlmeVia.Service.Entity.TestRuns;
using AlmeVia.Service.Entity.Validation.Common;

namespace AlmeVia.Service.Entity.Validation.TestRun
{
    /// <summary>
    /// Id and project rules come from the base class; a delete adds nothing further.
    /// </summary>
    public class RequestTestRunDeleteValidator : IdentifiableAndProjectSpecificDtoRequestBaseValidator<RequestTestRunDelete>
    {
        public RequestTestRunDeleteValidator()
        {
            // No specific required property validation for delete request.
        }
    }
}
