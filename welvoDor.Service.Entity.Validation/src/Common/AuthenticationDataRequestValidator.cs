namespace welvoDor.Service.Entity.Validation.Common
{
    using System.Linq;
    using ServiceStack.FluentValidation;
    using welvoDor.Service.Entity.Common.DTO.Interfaces;
    using welvoDor.Service.Entity.Validation.Common.Interfaces;

    /// <summary>
    /// This validator is used to validate <see cref="IAuthenticationRequest"/> objects to ensure that they
    /// contain all of the necessary information needed for proper user authentication and database access.
    /// </summary>
    /// <typeparam name="T">
    ///     The type of the object being validated. This type must implement <see cref="IAuthenticationRequest"/>.
    /// </typeparam>
    public class AuthenticationDataRequestValidator<T> : AbstractValidator<T>, IDtoValidator
        where T : IAuthenticationRequest
    {
        /// <summary>
        /// Subclasses add no rules, so audit requests get exactly these checks.
        /// </summary>
        public AuthenticationDataRequestValidator()
        {
            this.RuleFor(x => x.AuthenticationData).NotNull();
            this.RuleFor(x => x.AuthenticationData.DeptId).GreaterThan(0).WithName("DeptId");
            this.RuleFor(x => x.AuthenticationData.ProjId).GreaterThanOrEqualTo(0).WithName("ProjId");

            // Null or empty ProjIds skip this check; any entry of zero or less fails.
            this.RuleFor(x => x.AuthenticationData.ProjIds).Must(x => x.All(p => p > 0)).When(x =>
                x.AuthenticationData.ProjIds != null && x.AuthenticationData.ProjIds.Count != 0)
                .WithMessage(MessagesForValidators.ProjIdsMustBePositive);

            // ProjId 0 counts as unset: ProjId 0 with ProjIds [3] passes, while ProjId 0 with null
            // or empty ProjIds fails.
            this.RuleFor(x => x.AuthenticationData)
                .Must(
                    x => x.ProjId != 0 ||
                    x.ProjIds != null && x.ProjIds.Count != 0)
                .WithMessage(MessagesForValidators.ProjectFieldsEmpty);
        }
    }
}
