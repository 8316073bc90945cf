/*
 * Maps one row of dbo.TestStats, which holds run statistics: the run, pass, fail and step counts,
 * average run time, and script source and name. It also holds the last run's status, date, user,
 * test set, configuration and release. Like the test set statistics, it is tagged Cacheable under
 * its table name and does not implement IIdentifiableEntity<int>.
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
	[Alias("TestStats")]
	[ZALNETIA.Common.Attributes.Cacheable("TestStats")]
	public partial class TableTestStat
		: IDbEntity
	{

/// <summary>
/// Id maps to the TestStatId column, not to a column named Id.
/// </summary>
[AutoIncrement]
[PrimaryKey]
[Alias("TestStatId")]
[NotUpdatableField]
		public int Id { get; set; }

[Required]
		public int FKID { get; set; }

		public string LastRunStatus { get; set; }

		public DateTime? LastRunDate { get; set; }

		public int? LastRunTestSet { get; set; }

		public int? LastRunByUserId { get; set; }

		public string LastRunByName { get; set; }

		public int? NbrTimesRun { get; set; }

		public int? AvgRunTime { get; set; }

		public int? NbrPassStatus { get; set; }

		public int? NbrFailStatus { get; set; }

		public int? NbrSteps { get; set; }

		public int? ScriptSourceId { get; set; }

		public string ScriptName { get; set; }

		public string LastRunTestSetTitle { get; set; }

		public int? LastRunTestConfigId { get; set; }

		public string LastRunTestConfigName { get; set; }

		public int? LastRunReleaseId { get; set; }

		public string LastRunReleaseName { get; set; }

	}


}
