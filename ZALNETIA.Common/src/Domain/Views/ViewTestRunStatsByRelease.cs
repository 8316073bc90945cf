using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Common.Domain.Views
{
	/// <summary>
	/// Test run counts of a release, as read from the release statistics view.
	/// </summary>
	public class ViewTestRunStatsByRelease : IEntity, IIdentifiableEntity<int>
	{
		public int Id { get; set; }

		public int? NbrRuns { get; set; }

		public int NbrPassed { get; set; }

		public int NbrFailed { get; set; }

		public int NbrBlocked { get; set; }

		public int NbrSkipped { get; set; }

		public int NbrNotApplicable { get; set; }

		public int NbrAwaitingRun { get; set; }

		public int TotalRunTime { get; set; }

		public string TotalRunTimeFormated { get; set; }
	}
}
