using ZALNETIA.Common.Contracts;

namespace AlmeVia.TrialSignup.Entity
{
    /// <summary>
    /// A trial signup as the manager and its actions see it: the chosen edition and the
    /// applicant's account data, both mapped from the signup request.
    /// </summary>
    public class TrialInfo : IEntity
    {
        /// <summary>
        /// Edition name, looked up by IEditionManager.GetEditionByName.
        /// </summary>
        public string Edition { get; set; }

        public AccountInfo AccInfo { get; set; }
    }
}
