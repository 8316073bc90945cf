using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Common.Domain.Views
{
	/// <summary>
	/// Test set counts of a release, as read from the release statistics view.
	/// </summary>
	public class ViewTestSetStatsByRelease : IEntity, IIdentifiableEntity<int>
	{
		public int Id { get; set; }

		public int? TestSetId { get; set; }

		public string TestSetName { get; set; }

		public int? TestConfigId { get; set; }

		public string ConfigurationName { get; set; }

		public int? NbrRuns { get; set; }

		public int NbrPassed { get; set; }

		public int NbrFailed { get; set; }

		public int NbrAwaitingRun { get; set; }
	}
}
