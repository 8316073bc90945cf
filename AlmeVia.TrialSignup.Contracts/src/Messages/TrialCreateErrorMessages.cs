/*
 * Format templates for messages shown when trial creation is refused; in the first three, {0} is
 * the user's email address.
 */
namespace AlmeVia.TrialSignup.Contracts.Messages
{
    public sealed class TrialCreateErrorMessages
    {
        public const string UserNotActive = "The email address {0} belongs to an inactive QAComplete user. Please contact your system administrator or the QAComplete Support Team at https://support.vendor.example/qacomplete/ for assistance.";

        public const string AlreadyHaveActiveTrial = "An active trial version of QAComplete is currently assigned to the email address {0}. Please log in at https://login.qacomplete.vendor.example";

        public const string UserIsPayerAndNotHaveActiveTrials = "The QAComplete trial version assigned to the {0} email address has expired. To extend your trial period, please contact your sales representative or contact us at http://www.vendor.example/about-us/contact-us";

        /// <summary>
        /// Here {0} is a base address placed before a login page path inside an HTML link, so this
        /// text is meant for HTML output rather than plain text.
        /// </summary>
        public const string UserAlreadyExist = "The trial account will not be created, becasue the email is already used in another account. If you already have an account, <a href=\"{0}/Common/login.html\"> log in to it</a>.";
    }
}
