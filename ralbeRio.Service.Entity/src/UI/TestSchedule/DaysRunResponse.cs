namespace ralbeRio.Service.Entity.UI.TestSchedule
{/// <summary>
/// Class <c>DaysRunResponse</c> DTO class used for determining the correct days for a test schedule to run.
/// </summary>
    public class DaysRunResponse
    {
        /// <summary>
        /// The stored form placed in DaysRun.
        /// </summary>
        public string Value { get; set; }
        /// <summary>
        /// The text shown to the user for this choice.
        /// </summary>
        public string Caption { get; set; }
    }
}
