using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Common.Domain.Views
{
	/// <summary>
	/// Requirement counts of a release, as read from the release statistics view.
	/// </summary>
	public class ViewFunctionalSpecStatsByRelease : IEntity, IIdentifiableEntity<int>
	{
		public int Id { get; set; }

		public string Title { get; set; }

		public int? NbrRuns { get; set; }

		public int? NbrPassed { get; set; }

		public int? NbrFailed { get; set; }

		public int? NbrAwaitingRun { get; set; }

		public int? NbrBugs { get; set; }
	}
}
