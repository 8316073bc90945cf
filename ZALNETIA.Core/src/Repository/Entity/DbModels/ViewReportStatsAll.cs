/*
 * Maps rows of the view dbo.View_ReportStatsAll through OrmLite's Schema and Alias attributes, so
 * each row holds the counters for every period next to the application code, project, report and
 * user columns. Every column is marked NotUpdatableField, and ProjId alone also carries
 * DoNotCopyToRecordset.
 */
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DataAnnotations;
using ServiceStack.OrmLite;
using System.ComponentModel.DataAnnotations;


namespace ZALNETIA.Core.Repository.Entity.DbModels
{
	[Schema("dbo")]
	[Alias("View_ReportStatsAll")]
	public partial class ViewReportStatsAll : IDbEntity
	{
		[NotUpdatableField]
		[Required]
		public string AppCode { get; set; }

		[NotUpdatableField, DoNotCopyToRecordset]
		[Required]
		public int ProjId { get; set; }

		[NotUpdatableField]
		public string Report { get; set; }

		[NotUpdatableField]
		[Required]
		public int UserId { get; set; }

		/// <summary>
		/// The period counters are nullable ints, so a NULL column reads as null rather than zero,
		/// and callers must handle null for any period.
		/// </summary>
		[NotUpdatableField]
		public int? TimesToday { get; set; }

		[NotUpdatableField]
		public int? TimesYesterday { get; set; }

		[NotUpdatableField]
		public int? TimesThisWeek { get; set; }

		[NotUpdatableField]
		public int? TimesLastWeek { get; set; }

		[NotUpdatableField]
		public int? TimesThisMonth { get; set; }

		[NotUpdatableField]
		public int? TimesLastMonth { get; set; }

		[NotUpdatableField]
		public int? TimesThisYear { get; set; }

		[NotUpdatableField]
		public int? TimesLastYear { get; set; }

		[NotUpdatableField]
		public int? TimesToDate { get; set; }

	}
}
