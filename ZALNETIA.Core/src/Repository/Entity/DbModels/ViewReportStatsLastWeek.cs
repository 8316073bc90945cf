/*
 * Maps rows of the view dbo.View_ReportStatsLastWeek through OrmLite's Schema and Alias
 * attributes, with the same identifying columns as the other report-stat views plus one last-week
 * counter.
 */
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DataAnnotations;
using ServiceStack.OrmLite;
using System.ComponentModel.DataAnnotations;


namespace ZALNETIA.Core.Repository.Entity.DbModels
{
	[Schema("dbo")]
	[Alias("View_ReportStatsLastWeek")]
	public partial class ViewReportStatsLastWeek : IDbEntity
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
		/// The counter is nullable, so a NULL column reads as null rather than zero.
		/// </summary>
		[NotUpdatableField]
		public int? TimesLastWeek { get; set; }

	}
}
