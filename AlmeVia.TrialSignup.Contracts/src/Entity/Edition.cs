using System.Collections.Generic;

namespace AlmeVia.TrialSignup.Entity
{
    /// <summary>
    /// A product edition read from the editions file: its limits and the department preferences
    /// it sets.
    /// </summary>
    public class Edition
    {
        /// <summary>
        /// Preference code to value, written as department-wide preferences of a new trial.
        /// </summary>
        public Dictionary<string, string> Preferences { get; set; }

        public int MaxUsersCount { get; set; }

        /// <summary>
        /// Trial length as given by the edition.
        /// </summary>
        public int TrialDuration { get; set; }
    }
}
