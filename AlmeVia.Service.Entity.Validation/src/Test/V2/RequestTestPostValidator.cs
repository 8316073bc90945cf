/*
 * Adds no rules, so RequestTestPostV2 is checked only by TestWriteValidator's rules.
 */
using AlmeVia.Service.Entity.Tests.V2;

namespace AlmeVia.Service.Entity.Validation.Test.V2
{
    public class RequestTestPostValidator : TestWriteValidator<RequestTestPostV2>
    {
        public RequestTestPostValidator()
        {
        }
    }
}
