/*
 * Maps one row of dbo.TestSetStats, which holds run statistics: the test count, run count, average
 * run time, and the last run's status, date, user, configuration and release, with each name
 * stored beside its id. It is tagged Cacheable under its table name.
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
	[Alias("TestSetStats")]
	[ZALNETIA.Common.Attributes.Cacheable("TestSetStats")]
	public partial class TableTestSetStat
		: IDbEntity
	{

/// <summary>
/// Id reads and writes the TestSetStatId column.
/// </summary>
[AutoIncrement]
[PrimaryKey]
[Alias("TestSetStatId")]
[NotUpdatableField]
		public int Id { get; set; }

[Required]
		public int FKID { get; set; }

		public int? NbrTests { get; set; }

		public string LastRunStatus { get; set; }

		public DateTime? LastRunDate { get; set; }

		public int? LastRunByUserId { get; set; }

		public int? NbrTimesRun { get; set; }

		public int? AvgRunTime { get; set; }

		public string LastRunByUserName { get; set; }

		public int? LastRunConfigId { get; set; }

		public string LastRunConfigName { get; set; }

		public int? LastRunReleaseId { get; set; }

		public string LastRunReleaseName { get; set; }

	}


}
