/*
 * Maps one row of dbo.TestSchedules through OrmLite attributes, in the same way as the host
 * entity. A schedule holds its agent list, run days and run time as text, an optional date range,
 * an optional host, release and test configuration, and its last schedule date. It exposes its
 * integer key through IIdentifiableEntity<int>.
 */
using System;
using ServiceStack.DataAnnotations;
using System.ComponentModel.DataAnnotations;
using ServiceStack.OrmLite;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
	[Schema("dbo")]
	[Alias("TestSchedules")]
	public partial class TableTestSchedule
		: IDbEntity, ZALNETIA.Common.Contracts.IIdentifiableEntity<int>
	{

[AutoIncrement]
[PrimaryKey]
[Alias("Id")]
[NotUpdatableField]
		public int Id { get; set; }

		/// <summary>
		/// HostId is nullable, so a schedule can exist with no host attached.
		/// </summary>
		public int? HostId { get; set; }

[Required]
		public string Agents { get; set; }

[Required]
		public string DaysRun { get; set; }

		/// <summary>
		/// Both ends of the date range are nullable, so a schedule may carry neither date, one of
		/// them or both.
		/// </summary>
		public DateTime? DateBegin { get; set; }

		public DateTime? DateEnd { get; set; }

[Required]
		public string TimeRun { get; set; }

[Required]
		public string IsActive { get; set; }

[DoNotCopyToRecordset]
[Required]
		public int ProjId { get; set; }

[Required]
		public int CreateUserId { get; set; }

[DoNotCopyToRecordset]
[Required]
		public int UpdateUserId { get; set; }

[DoNotCopyToRecordset]
[Required]
		public DateTime DateUpdated { get; set; }

/// <summary>
/// Compute makes DateCreated a database-computed column that OrmLite reads but does not write.
/// </summary>
[Compute]
[DoNotCopyToRecordset]
[Required]
		public DateTime DateCreated { get; set; }

		public DateTime? LastScheduleDate { get; set; }

		public string Custom1 { get; set; }

		public string Custom2 { get; set; }

		public string Custom3 { get; set; }

		public string Custom4 { get; set; }

		public string Custom5 { get; set; }

		public string Custom6 { get; set; }

		public string Custom7 { get; set; }

		public string Custom8 { get; set; }

		public string Custom9 { get; set; }

		public string Custom10 { get; set; }

		public string Title { get; set; }

		public int? FormatVersion { get; set; }

		public int? ReleaseId { get; set; }

		public int? TestConfigId { get; set; }

	}


}
