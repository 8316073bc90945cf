/*
 * Holds a department name with the start and expiry times of a trial.
 */
using System;

namespace AlmeVia.TrialSignup.Service.Entity
{
    public class ResponseExistingTrialInfo
    {
        public string DeptName { get; set; }

        public DateTime TrialStarted { get; set; }

        public DateTime TrialExpired { get; set; }
    }
}
