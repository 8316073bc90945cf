namespace AlmeVia.Service.Entity.Validation.TestSet
{
    using System;

    using ServiceStack.FluentValidation;

    using AlmeVia.Service.Entity.TestSets.V1;

    /// <summary>
    /// Request test set all validator.
    /// </summary>
    public class RequestTestSetAllValidator : ProjectSpecificDtoRequestBaseValidator<RequestTestSetAll>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RequestTestSetAllValidator"/> class.
        /// </summary>
        public RequestTestSetAllValidator()
        {
            // In Swagger Nullable (null, default for value types) does not work for any value type 
            // (int/decimal/datetime..)
            // Reason: Nullable is generic struct, unable to generate swagger definition for a 
            // struct. It is a bug in the SwaggerUI. https://github.com/swagger-api/swagger-ui/issues/1432
            this.RuleFor(x => x.Limit).GreaterThanOrEqualTo(0).When(x => x.Limit.HasValue);
            // Limit and Offset are each optional and checked on their own. Zero is accepted for
            // both, and only negative values fail.
            this.RuleFor(x => x.Offset).GreaterThanOrEqualTo(0).When(x => x.Offset.HasValue);
        }
    }
}
