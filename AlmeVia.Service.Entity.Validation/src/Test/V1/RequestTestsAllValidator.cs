/*
 * Checks the optional paging values of a list request when present, on top of the project-level
 * checks in the base validator.
 */
namespace AlmeVia.Service.Entity.Validation.Test.V1 {
    using ServiceStack.FluentValidation;
    using AlmeVia.Service.Entity.Tests.V1;

    public class RequestTestsAllValidator : ProjectSpecificDtoRequestBaseValidator<RequestTestsAll> {
        public RequestTestsAllValidator() {
            // A null Limit or Offset is skipped. Zero is accepted and only negative values fail.
            this.When(
                t => t.Limit.HasValue,
                () => this.RuleFor(t => t.Limit).GreaterThanOrEqualTo(0));

            this.When(
                t => t.Offset.HasValue,
                () => this.RuleFor(t => t.Offset).GreaterThanOrEqualTo(0));
        }
    }
}
