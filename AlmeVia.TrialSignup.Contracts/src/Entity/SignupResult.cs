using ZALNETIA.Common.Contracts;

namespace AlmeVia.TrialSignup.Entity
{
    /// <summary>
    /// Outcome of ITrialSignupManager.AddTrial; Status holds one of the
    /// Contracts.Constants.AddTrialStatus values, and the other members are filled as it requires.
    /// </summary>
    public class SignupResult : IEntity
    {
        public string Status { get; set; }

        /// <summary>
        /// The trial that already exists for the applicant, when Status reports one.
        /// </summary>
        public ExistingTrialInfo TrialInfo { get; set; }

        public string TrialLoginUrl { get; set; }

        public string ErrorMessage { get; set; }
    }
}
