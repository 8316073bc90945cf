/*
 * Throws on the first rule that a changed password breaks, and returns silently otherwise. Each
 * rule's setting is read from the department preferences through IPreferenceManager, and
 * IPasswordHistoryManager is consulted only for updates. The checks run in a fixed order: length,
 * allowed characters, character groups, email, history. Only the first failure is reported.
 */
using System;
using System.Linq;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Manager;
using Messages = ZALNETIA.Common.Constants.ErrorMessages.Common;

namespace ZALNETIA.Core.Manager.Validation.Rules.Person
{
    /// <summary>
    /// With advanced security on in the user's department, a new or changed password must meet the
    /// department's minimum length, the 3-of-4 character groups rule when required, differ from
    /// the email, and not repeat one of the kept previous passwords (the same checks the password
    /// change service makes). Runs before ProcessPassword, so the password is still plain text.
    /// </summary>
    public class CheckPasswordAdvancedSecurity<TPerson> : ValidationsBase<TPerson> where TPerson : ZALNETIA.Common.Domain.Security.Person
    {
        /// <summary>
        /// These are the characters a password may contain when the alphanumeric rule is on.
        /// Anything else, such as a tab or a non-ASCII letter, is rejected.
        /// </summary>
        private const string AllowedChars = " ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz01234567890!@#$%^&*()-_=+:;<,>.?/|\\~`";

        private readonly IPreferenceManager _preferenceManager;
        private readonly IPasswordHistoryManager _passwordHistoryManager;
        private readonly ILorbevelRequestContext _context;

        public CheckPasswordAdvancedSecurity(IPreferenceManager preferenceManager, IPasswordHistoryManager passwordHistoryManager, ILorbevelRequestContext context)
        {
            _preferenceManager = preferenceManager;
            _passwordHistoryManager = passwordHistoryManager;
            _context = context;
        }

        public override void Check(TPerson newEntity, TPerson oldEntity)
        {
            if (newEntity == null || string.IsNullOrEmpty(newEntity.Password))
            {
                return;
            }

            // An unchanged password value skips every check, so saving other fields of a person
            // never re-validates the password they already have.
            if (oldEntity != null && newEntity.Password == oldEntity.Password)
            {
                return;
            }

            // The person's own primary department decides which settings apply. A PrimaryDeptId of
            // 0 or below falls back to the request's department.
            var deptId = newEntity.PrimaryDeptId > 0 ? newEntity.PrimaryDeptId : _context.DeptId;
            if (!_preferenceManager.IsAdvancedSecurityEnabled(deptId))
            {
                return;
            }

            var password = newEntity.Password;
            var minLength = _preferenceManager.GetPasswordMinLength(deptId);
            if (password.Length < minLength)
            {
                throw new Exception(string.Format(Messages.AdvancedSecurityMinPasswordLength, minLength));
            }

            if (_preferenceManager.IsRequiredAlphaNumericPassword(deptId))
            {
                // FirstOrDefault yields the default char when every character is allowed, which is
                // what the test below detects.
                var invalid = password.FirstOrDefault(ch => !AllowedChars.Contains(ch));
                if (invalid != default(char))
                {
                    throw new Exception(string.Format(Messages.AdvancedSecurityInvalidCharacterInPassword, invalid));
                }

                // Counts the character groups present: upper case, lower case, digits, and
                // anything that is not a letter or digit, a space included. Example: Passw0rd has
                // upper, lower and digit, giving 3 and passing; password1 has only 2 and fails.
                var groups = (password.Any(ch => ch >= 'A' && ch <= 'Z') ? 1 : 0)
                    + (password.Any(ch => ch >= 'a' && ch <= 'z') ? 1 : 0)
                    + (password.Any(ch => ch >= '0' && ch <= '9') ? 1 : 0)
                    + (password.Any(ch => !char.IsLetterOrDigit(ch)) ? 1 : 0);
                if (groups < 3)
                {
                    throw new Exception(Messages.AdvancedSecurityAlphanumericPasswordRequired);
                }
            }

            // The comparison is case-insensitive in the current culture, so a password that
            // differs from the email only by case is still rejected.
            if (string.Equals(password, newEntity.Email, StringComparison.CurrentCultureIgnoreCase))
            {
                throw new Exception(Messages.AdvancedSecurityPasswordSameAsEmail);
            }

            var numPasswordsToMaintain = _preferenceManager.GetNumPasswordsToMaintain(deptId);
            // History is checked only on updates, and only when the department keeps at least one
            // previous password.
            if (oldEntity != null && numPasswordsToMaintain > 0 && _passwordHistoryManager.IsPasswordInHistory(newEntity.Id, password))
            {
                throw new Exception(string.Format(Messages.AdvancedSecurityNewPasswordIsInHistory, numPasswordsToMaintain));
            }
        }
    }
}
