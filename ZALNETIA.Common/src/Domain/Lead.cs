using System;

namespace ZALNETIA.Common.Domain
{
	/// <summary>
	/// Usage figures of one trial or subscriber, keyed by Email, as read by the lead report
	/// procedures and sent on to the marketing system. A null value means "not reported", so that
	/// field is left unchanged there.
	/// </summary>
	public class Lead
	{
		public string Email { get; set; }

		public int? RecentUsageCount { get; set; }

		public int? LifetimeUsageCount { get; set; }

		public DateTime? TrialActivationDate { get; set; }
	}
}
