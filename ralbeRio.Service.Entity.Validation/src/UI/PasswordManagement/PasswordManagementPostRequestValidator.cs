/*
 * Validates posted password-policy settings with no project-specific base rules. Each of five
 * optional numeric settings must be zero or more, but only when it has a value and
 * AdvancedPassword is true.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.PasswordManagement;
using ralbeRio.Service.Entity.Validation.Common.Interfaces;

namespace ralbeRio.Service.Entity.Validation.UI.PasswordManagement
{
    /// <summary>
    /// PasswordManagementPostRequestValidator
    /// </summary>
    /// <seealso cref="ralbeRio.Service.Entity.Validation.Common.Interfaces.IDtoValidator" />
    public class PasswordManagementPostRequestValidator : BaseValidator<PasswordManagementPostRequest>, IDtoValidator
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PasswordManagementPostRequestValidator"/> class.
        /// </summary>
        public PasswordManagementPostRequestValidator()
        {
            // Example: a MinimumLength of -1 fails when AdvancedPassword is true, and passes when
            // the flag is anything but true. A value of 0 passes.
            RuleFor(x => x.MinimumLength).GreaterThanOrEqualTo(0).When(x => x.MinimumLength.HasValue && x.AdvancedPassword == true);
            RuleFor(x => x.ReusePolicy).GreaterThanOrEqualTo(0).When(x => x.ReusePolicy.HasValue && x.AdvancedPassword == true);
            RuleFor(x => x.ExpirationDays).GreaterThanOrEqualTo(0).When(x => x.ExpirationDays.HasValue && x.AdvancedPassword == true);
            RuleFor(x => x.FailedLoginAttempts).GreaterThanOrEqualTo(0).When(x => x.FailedLoginAttempts.HasValue && x.AdvancedPassword == true);
            // As with the rules above, a null value is never checked.
            RuleFor(x => x.MinutesToLock).GreaterThanOrEqualTo(0).When(x => x.MinutesToLock.HasValue && x.AdvancedPassword == true);
        }
    }
}
