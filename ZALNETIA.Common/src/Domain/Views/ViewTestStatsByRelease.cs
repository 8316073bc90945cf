using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Common.Domain.Views
{
	/// <summary>
	/// One test linked with a release (Id is the release id), with its last run and bug count, as
	/// read from the release statistics view.
	/// </summary>
	public class ViewTestStatsByRelease : IEntity, IIdentifiableEntity<int>
	{
		public int Id { get; set; }

		public string Title { get; set; }

		public string StatusCode { get; set; }

		public string AssignedToName { get; set; }

		public DateTime? LastRunDate { get; set; }

		public string LastRunTestSetTitle { get; set; }

		public int NbrBugs { get; set; }
	}
}
