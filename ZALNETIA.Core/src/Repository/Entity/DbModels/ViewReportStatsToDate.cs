/*
 * Maps rows of the view dbo.View_ReportStatsToDate through OrmLite's Schema and Alias attributes,
 * with the same identifying columns as the other report-stat views plus one cumulative counter.
 */
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DataAnnotations;
using ServiceStack.OrmLite;
using System.ComponentModel.DataAnnotations;


namespace ZALNETIA.Core.Repository.Entity.DbModels
{
	[Schema("dbo")]
	[Alias("View_ReportStatsToDate")]
	public partial class ViewReportStatsToDate : IDbEntity
	{
		[NotUpdatableField]
		[Required]
		public string AppCode { get; set; }

		/// <summary>
		/// ProjId is the only column here that is also marked DoNotCopyToRecordset.
		/// </summary>
		[NotUpdatableField, DoNotCopyToRecordset]
		[Required]
		public int ProjId { get; set; }

		[NotUpdatableField]
		public string Report { get; set; }

		[NotUpdatableField]
		[Required]
		public int UserId { get; set; }

		[NotUpdatableField]
		public int? TimesToDate { get; set; }

	}
}
