using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.Common.Extensions
{
    /// <summary>
    /// Reusable checks for rule chains of the request validators.
    /// </summary>
    public static class RuleBuilderExtensions
    {
        private static readonly EntityCodeValidator EntityCodeValidator = new EntityCodeValidator();

        /// <summary>
        /// The text must be an entity code accepted by EntityCodeValidator (e.g. "bugs",
        /// "projecttasks", or a "Lists-..." list code); the comparison ignores case. A null or
        /// empty text passes here, so pair it with NotEmpty when the code is required.
        /// </summary>
        public static IRuleBuilderOptions<T, string> ValidEntityCode<T>(this IRuleBuilder<T, string> ruleBuilder)
        {
            return ruleBuilder.Must(code => string.IsNullOrEmpty(code) || EntityCodeValidator.ValidEntityCode(code));
        }
    }
}
