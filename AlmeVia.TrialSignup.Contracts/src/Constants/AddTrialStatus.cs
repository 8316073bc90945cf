/*
 * Status strings for the outcome of adding a trial: success, a trial already exists, the user is
 * inactive, or an error.
 */
namespace AlmeVia.TrialSignup.Contracts.Constants
{
    public sealed class AddTrialStatus
    {
        public const string Success = "Success";

        public const string TrialExists = "Trial Exists";

        public const string UserIsNotActive = "User Is Not Active";

        public const string Error = "Error";
    }
}
