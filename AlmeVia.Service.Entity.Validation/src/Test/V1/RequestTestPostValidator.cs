/*
 * Adds no rules, so a create request is checked only by TestWriteValidator.
 */
namespace AlmeVia.Service.Entity.Validation.Test.V1 {
    using AlmeVia.Service.Entity.Tests.V1;

    public class RequestTestPostValidator : TestWriteValidator<RequestTestPost> {
        public RequestTestPostValidator() {
        }
    }
}
