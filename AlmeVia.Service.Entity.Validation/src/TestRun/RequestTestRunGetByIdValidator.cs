using AlmeVia.Service.Entity.TestRuns;
using AlmeVia.Service.Entity.Validation.Common;

namespace AlmeVia.Service.Entity.Validation.TestRun
{
    /// <summary>
    /// Id and project rules come from the base class; get-by-id adds nothing further.
    /// </summary>
    public class RequestTestRunGetByIdValidator : IdentifiableAndProjectSpecificDtoRequestBaseValidator<RequestTestRunGetById>
    {
        public RequestTestRunGetByIdValidator()
        {
            // No specific required property validation for get-by-id request.
        }
    }
}
