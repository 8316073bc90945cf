using System.Text.RegularExpressions;
using ZALNETIA.Core.Contracts.Business.Validators;

namespace ZALNETIA.Core.Business.Validators
{
    /// <summary>
    /// Accepts one address of the form local@domain.tld; blanks, spaces and display names
    /// ("Name &lt;a@b.com&gt;") are invalid.
    /// </summary>
    public class EmailValidator : IEmailValidator
    {
        private static readonly Regex EmailRegex = new Regex(
            @"^[A-Za-z0-9!#$%&'*+/=?^_`{|}~-]+(\.[A-Za-z0-9!#$%&'*+/=?^_`{|}~-]+)*@([A-Za-z0-9]([A-Za-z0-9-]*[A-Za-z0-9])?\.)+[A-Za-z0-9]([A-Za-z0-9-]*[A-Za-z0-9])?$",
            RegexOptions.Compiled);

        public bool IsValid(string email)
        {
            if (string.IsNullOrWhiteSpace(email))
            {
                return false;
            }
            return EmailRegex.IsMatch(email.Trim());
        }
    }
}
