/*
 * Adds an id rule and an owner rule on top of TestWriteValidator for full replacement requests.
 */
namespace AlmeVia.Service.Entity.Validation.Test.V1 {
    using ServiceStack.FluentValidation;
    using AlmeVia.Service.Entity.Tests.V1;

    public class RequestTestPutValidator : TestWriteValidator<RequestTestPut> {
        public RequestTestPutValidator() {
            // Greater than zero, so an id of 0 is rejected.
            this.RuleFor(t => t.Id).GreaterThan(0);
            this.RuleFor(t => t.OwnerUserId).GreaterThanOrEqualTo(0);
        }
    }
}
