/*
 * Maps rows of dbo.View_Defects_StatusDurations to objects that pair a bug id and status with
 * opener and status-changer names and with day and hour durations. No key or IHasId is declared,
 * and every property is marked NotUpdatableField.
 */
using System;
using ServiceStack.DataAnnotations;
using ServiceStack.OrmLite;
using System.ComponentModel.DataAnnotations;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
	[Schema("dbo")]
	[Alias("View_Defects_StatusDurations")]
	public class ViewDefectsStatusDuration : IDbEntity
	{
		[NotUpdatableField][Required]
		public int BugId { get; set; }
		[NotUpdatableField][DoNotCopyToRecordset][Required]
		public int ProjId { get; set; }
		[NotUpdatableField][Required]
		public string AuditTitle { get; set; }
		[NotUpdatableField]
		public string Status { get; set; }
		[NotUpdatableField][DoNotCopyToRecordset][Required]
		public DateTime DateOpened { get; set; }
		/// <summary>
		/// DateStatusSet and both durations are nullable, so rows where the view returns NULL load
		/// as null. Nothing here computes the durations from the dates.
		/// </summary>
		[NotUpdatableField]
		public DateTime? DateStatusSet { get; set; }
		[NotUpdatableField]
		public string Title { get; set; }
		[NotUpdatableField]
		public string OpenedByName { get; set; }
		[NotUpdatableField]
		public string StatusChangedByName { get; set; }
		[NotUpdatableField]
		public int? DurationInDays { get; set; }
		[NotUpdatableField]
		public int? DurationInHours { get; set; }
		[NotUpdatableField]
		public string IssueCode { get; set; }
	}
}
