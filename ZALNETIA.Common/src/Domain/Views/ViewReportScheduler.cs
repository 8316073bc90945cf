using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Common.Domain.Views
{
	/// <summary>
	/// A scheduled report run as read from the report scheduler view: which report (ReportId,
	/// RptName, Parameters) runs how often (Frequency), when it last ran, its queue Status and to whom
	/// the result is mailed. The view keeps flags as "Y"/"N" and dates and ids as text.
	/// </summary>
	public class ViewReportScheduler : IEntity, IIdentifiableEntity<int>, IAppCodeSpecificEntity, IDeptSpecificDomainEntity, IHasIsActive
	{
		public int Id { get; set; }

		public string AppCode { get; set; }

		/// <summary>
		/// 0 when the schedule belongs to no department.
		/// </summary>
		public int DeptId { get; set; }

		public int ReportId { get; set; }

		public string RptName { get; set; }

		public string Parameters { get; set; }

		/// <summary>
		/// "Daily", "Weekly", "Weekly - Monday" ... "Weekly - Sunday", "Last day of month" or "Day NN".
		/// </summary>
		public string Frequency { get; set; }

		public DateTime LastRun { get; set; }

		public bool Rerun { get; set; }

		public bool IsActive { get; set; }

		/// <summary>
		/// Queue state: "Awaiting Run", "Running[time]", "Completed" or "Error".
		/// </summary>
		public string Status { get; set; }

		public string Priority { get; set; }

		public string TimeLastRunInSec { get; set; }

		public string EmailReportTo { get; set; }

		public string EmailErrorsTo { get; set; }

		public string EmailSubject { get; set; }

		public string EmailBody { get; set; }
	}
}
