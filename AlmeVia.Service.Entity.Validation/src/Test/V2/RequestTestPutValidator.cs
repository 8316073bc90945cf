/*
 * Adds Id and owner checks to TestWriteValidator's rules for RequestTestPutV2.
 */
using ServiceStack.FluentValidation;
using AlmeVia.Service.Entity.Tests.V2;

namespace AlmeVia.Service.Entity.Validation.Test.V2
{
    public class RequestTestPutValidator : TestWriteValidator<RequestTestPutV2>
    {
        public RequestTestPutValidator()
        {
            RuleFor(t => t.Id)
                .GreaterThan(0);
            // No HasValue flag guards this rule, unlike in the patch validator, so a negative
            // owner id always fails.
            RuleFor(t => t.OwnerUserId)
                .GreaterThanOrEqualTo(0);
        }
    }
}
