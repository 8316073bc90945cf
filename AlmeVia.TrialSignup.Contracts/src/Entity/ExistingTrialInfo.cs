using System;

namespace AlmeVia.TrialSignup.Entity
{
    /// <summary>
    /// A trial that is already assigned to the applicant's email address.
    /// </summary>
    public class ExistingTrialInfo
    {
        public string DeptName { get; set; }

        public DateTime TrialStarted { get; set; }

        public DateTime TrialExpired { get; set; }
    }
}
