using System.Linq;
using System.Text.RegularExpressions;
using ZALNETIA.Core.Contracts.Business.Validators;

namespace ZALNETIA.Core.Business.Validators
{
    /// <summary>
    /// Accepts digits with the usual separators, an optional leading "+" and an optional
    /// extension, e.g. "+1 (555) 123-4567 ext. 12"; at least 3 digits are required.
    /// </summary>
    public class PhoneValidator : IPhoneValidator
    {
        private static readonly Regex PhoneRegex = new Regex(
            @"^\+?[0-9 ().\-/]+((\s*(x|ext\.?|extension)\s*)[0-9]+)?$",
            RegexOptions.Compiled | RegexOptions.IgnoreCase);

        public bool IsValid(string phone)
        {
            if (string.IsNullOrWhiteSpace(phone))
            {
                return false;
            }
            var value = phone.Trim();
            return PhoneRegex.IsMatch(value) && value.Count(char.IsDigit) >= 3;
        }
    }
}
