using System;
using ZALNETIA.Common;

namespace AlmeVia.Service.Entity.TestSchedules
{
	/// <summary>
	/// Write fields for a test schedule. HostId and both dates are nullable, while IsActive is not,
	/// so IsActive defaults to false.
	/// </summary>
	public interface IRequestTestScheduleWrite
	{
		int? HostId { get; set; }
		/// <summary>
		/// A single string rather than a list, so its format is left to the implementer.
		/// </summary>
		string Agents { get; set; }
		string DaysRun { get; set; }
		DateTime? DateBegin { get; set; }
		DateTime? DateEnd { get; set; }
		string TimeRun { get; set; }
		bool IsActive { get; set; }
		string Title { get; set; }

        /// <summary>
        /// The list of tests ids to run
        /// </summary>
        int[] TestsIdsToRun { get; set; }

        /// <summary>
        /// The list of testSets ids to run
        /// </summary>
        int[] TestSetsIdsToRun { get; set; }
    }
}
