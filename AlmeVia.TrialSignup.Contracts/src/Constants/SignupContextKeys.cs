/*
 * String keys naming entries in a signup context: whether the user exists, the trial period, the
 * licensed user count, passwords, a first-logon token, and company, department, user,
 * department-app and project ids.
 */
namespace AlmeVia.TrialSignup.Contracts.Constants
{
    public sealed class SignupContextKeys
    {
        public const string UserExists = "UserExists";
        public const string TrialPeriod = "TrialPeriod";
        public const string LicenseNbrUsers = "LicenseNbrUsers";
        public const string NewUserPassword = "NewUserPassword";
        public const string FistLogonToken = "FirstLogonToken";
        public const string CompanyId = "CompanyId";
        public const string DeptId = "DeptId";
        public const string Password = "Password";
        public const string UserId = "UserId";
        public const string DeptAppId = "DeptAppId";
        public const string ProjId = "ProjId";
    }
}
