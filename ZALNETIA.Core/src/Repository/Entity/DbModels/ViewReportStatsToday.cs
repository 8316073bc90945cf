/*
 * Maps rows of the view dbo.View_ReportStatsToday through OrmLite's Schema and Alias attributes,
 * with the same identifying columns as the other report-stat views plus one today counter.
 */
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DataAnnotations;
using ServiceStack.OrmLite;
using System.ComponentModel.DataAnnotations;


namespace ZALNETIA.Core.Repository.Entity.DbModels
{
	[Schema("dbo")]
	[Alias("View_ReportStatsToday")]
	public partial class ViewReportStatsToday : IDbEntity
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
		/// Unlike most sibling views, this counter is a non-nullable int marked Required, so
		/// callers get a plain number with no null check.
		/// </summary>
		[NotUpdatableField]
		[Required]
		public int TimesToday { get; set; }

	}
}
