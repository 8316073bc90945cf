/*
 * Maps the dbo.View_TestRunItems view to one object per test run item for ServiceStack OrmLite,
 * keyed by TestRunItemId read into Id. Each item points at its run through TestRunId and also
 * carries run-level columns such as ReleaseId, TestConfigId and TestSetName, all marked
 * NotUpdatableField here, while ViewTestRun leaves its own ReleaseId and TestConfigId unmarked.
 * Ninety string columns, Custom1 to Custom90, hold custom field values, and CustomValues is an
 * extra array that OrmLite does not map. Of the three view classes shown, only this one implements
 * ICustomSpecificEntity.
 */
namespace ZALNETIA.Core.Repository.Entity.DbModels
{
	using System;
	using System.ComponentModel.DataAnnotations;
	using ServiceStack.DataAnnotations;
	using ServiceStack.OrmLite;
	using ZALNETIA.Common.Attributes;
	using ZALNETIA.Core.Repository.Entity.Attributes;
	using ZALNETIA.Core.Repository.Entity.Interfaces;

	[Schema("dbo")]
	[Alias("View_TestRunItems")]
	[Cacheable("TestRunItems")]
	public class ViewTestRunItem : IDbEntity, ICustomSpecificEntity, ZALNETIA.Common.Contracts.IIdentifiableEntity<int>
	{
		/// <summary>
		/// Id is filled from the TestRunItemId column, the same name ViewTestRunResult uses for its
		/// TestRunItemId property, which is how a result row points back at its item.
		/// </summary>
		[Alias("TestRunItemId")]
		[NotUpdatableField]
		[Required]
		[PrimaryKey]
		public int Id { get; set; }

		[NotUpdatableField]
		public int? TestSetId { get; set; }

		[NotUpdatableField]
		[DoNotCopyToRecordset]
		public int? ProjId { get; set; }

		/// <summary>
		/// TestRunId is required and not marked NotUpdatableField; it matches the column
		/// ViewTestRun aliases to its own Id.
		/// </summary>
		[Required]
		public int TestRunId { get; set; }

		public int? TestId { get; set; }

		[NotUpdatableField]
		public string TestName { get; set; }

		public int? Version { get; set; }

		/// <summary>
		/// Seq is a non-nullable int, so an item built in code without setting it carries 0 rather
		/// than null.
		/// </summary>
		[Required]
		public int Seq { get; set; }

		[Required]
		public string StatusCode { get; set; }

		/// <summary>
		/// Unlike ViewTestRun.DateStarted, the item's start and finish dates are nullable, so
		/// either may be null here.
		/// </summary>
		public DateTime? DateStarted { get; set; }

		public DateTime? DateFinished { get; set; }

		public int? RunTime { get; set; }

		[NotUpdatableField]
		public string RunTimeFormated { get; set; }

		[Required]
		public string IsStoppedOnFail { get; set; }

		[NotUpdatableField]
		public string LastRunByName { get; set; }

		[NotUpdatableField]
		public int? ReleaseId { get; set; }

		[NotUpdatableField]
		public string ReleaseName { get; set; }

		[NotUpdatableField]
		public int? TestConfigId { get; set; }

		[NotUpdatableField]
		public string ConfigurationName { get; set; }

		[NotUpdatableField]
		public string TestSetName { get; set; }

		/// <summary>
		/// AvgRunTime is a non-nullable int, unlike RunTime, and both it and its formatted text are
		/// marked NotUpdatableField.
		/// </summary>
		[NotUpdatableField]
		[Required]
		public int AvgRunTime { get; set; }

		[NotUpdatableField]
		public string AvgRunTimeFormated { get; set; }

		[NotUpdatableField]
		public string FolderName { get; set; }

		[NotUpdatableField]
		public string TestDescription { get; set; }

		[NotUpdatableField]
		public string TestPriority { get; set; }

		[NotUpdatableField]
		public DateTime? LastRunDate { get; set; }

		/// <summary>
		/// IterationCnt carries no NotUpdatableField mark here, while the same column on
		/// ViewTestRunResult does.
		/// </summary>
		public int? IterationCnt { get; set; }

		[NotUpdatableField]
		[Required]
		public string IsTokenized { get; set; }

		[NotUpdatableField]
		public DateTime? TestRunStarted { get; set; }

		/// <summary>
		/// RunByUserId and StatusUpdatedBy are both nullable user ids, each followed by a name
		/// column marked NotUpdatableField.
		/// </summary>
		public int? RunByUserId { get; set; }

		[NotUpdatableField]
		public string RunByUserName { get; set; }

		[NotUpdatableField]
		public string LastRunStatus { get; set; }

		public int? StatusUpdatedBy { get; set; }

		[NotUpdatableField]
		public string StatusUpdatedByUserName { get; set; }

		/// <summary>
		/// RunByHostId is a non-nullable int, so an unset value is 0; it also carries
		/// IntegerDefaultToDbNull, and the TestHost name beside it is marked NotUpdatableField.
		/// </summary>
		[IntegerDefaultToDbNull]
		[Required]
		public int RunByHostId { get; set; }

		[NotUpdatableField]
		[Required]
		public string TestHost { get; set; }

		/// <summary>
		/// Automated, like IsTokenized and IsStoppedOnFail, is a string flag rather than a bool.
		/// </summary>
		[NotUpdatableField]
		[Required]
		public string Automated { get; set; }

		[NotUpdatableField]
		public string FileReport { get; set; }

		[NotUpdatableField]
		public string FileLog { get; set; }

		public int? SeqToken { get; set; }

		[NotUpdatableField]
		public int? NbrActualResultFiles { get; set; }

		/// <summary>
		/// Custom1 to Custom10 are the only custom columns without NotUpdatableField.
		/// </summary>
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

		/// <summary>
		/// Custom11 through Custom90 each carry NotUpdatableField; every property here names a
		/// column OrmLite expects the view to expose, so adding or renaming one changes the column
		/// list it queries.
		/// </summary>
		[NotUpdatableField]
		public string Custom11 { get; set; }

		[NotUpdatableField]
		public string Custom12 { get; set; }

		[NotUpdatableField]
		public string Custom13 { get; set; }

		[NotUpdatableField]
		public string Custom14 { get; set; }

		[NotUpdatableField]
		public string Custom15 { get; set; }

		[NotUpdatableField]
		public string Custom16 { get; set; }

		[NotUpdatableField]
		public string Custom17 { get; set; }

		[NotUpdatableField]
		public string Custom18 { get; set; }

		[NotUpdatableField]
		public string Custom19 { get; set; }

		[NotUpdatableField]
		public string Custom20 { get; set; }

		[NotUpdatableField]
		public string Custom21 { get; set; }

		[NotUpdatableField]
		public string Custom22 { get; set; }

		[NotUpdatableField]
		public string Custom23 { get; set; }

		[NotUpdatableField]
		public string Custom24 { get; set; }

		[NotUpdatableField]
		public string Custom25 { get; set; }

		[NotUpdatableField]
		public string Custom26 { get; set; }

		[NotUpdatableField]
		public string Custom27 { get; set; }

		[NotUpdatableField]
		public string Custom28 { get; set; }

		[NotUpdatableField]
		public string Custom29 { get; set; }

		[NotUpdatableField]
		public string Custom30 { get; set; }

		[NotUpdatableField]
		public string Custom31 { get; set; }

		[NotUpdatableField]
		public string Custom32 { get; set; }

		[NotUpdatableField]
		public string Custom33 { get; set; }

		[NotUpdatableField]
		public string Custom34 { get; set; }

		[NotUpdatableField]
		public string Custom35 { get; set; }

		[NotUpdatableField]
		public string Custom36 { get; set; }

		[NotUpdatableField]
		public string Custom37 { get; set; }

		[NotUpdatableField]
		public string Custom38 { get; set; }

		[NotUpdatableField]
		public string Custom39 { get; set; }

		[NotUpdatableField]
		public string Custom40 { get; set; }

		[NotUpdatableField]
		public string Custom41 { get; set; }

		[NotUpdatableField]
		public string Custom42 { get; set; }

		[NotUpdatableField]
		public string Custom43 { get; set; }

		[NotUpdatableField]
		public string Custom44 { get; set; }

		[NotUpdatableField]
		public string Custom45 { get; set; }

		[NotUpdatableField]
		public string Custom46 { get; set; }

		[NotUpdatableField]
		public string Custom47 { get; set; }

		[NotUpdatableField]
		public string Custom48 { get; set; }

		[NotUpdatableField]
		public string Custom49 { get; set; }

		[NotUpdatableField]
		public string Custom50 { get; set; }

		[NotUpdatableField]
		public string Custom51 { get; set; }

		[NotUpdatableField]
		public string Custom52 { get; set; }

		[NotUpdatableField]
		public string Custom53 { get; set; }

		[NotUpdatableField]
		public string Custom54 { get; set; }

		[NotUpdatableField]
		public string Custom55 { get; set; }

		[NotUpdatableField]
		public string Custom56 { get; set; }

		[NotUpdatableField]
		public string Custom57 { get; set; }

		[NotUpdatableField]
		public string Custom58 { get; set; }

		[NotUpdatableField]
		public string Custom59 { get; set; }

		[NotUpdatableField]
		public string Custom60 { get; set; }

		[NotUpdatableField]
		public string Custom61 { get; set; }

		[NotUpdatableField]
		public string Custom62 { get; set; }

		[NotUpdatableField]
		public string Custom63 { get; set; }

		[NotUpdatableField]
		public string Custom64 { get; set; }

		[NotUpdatableField]
		public string Custom65 { get; set; }

		[NotUpdatableField]
		public string Custom66 { get; set; }

		[NotUpdatableField]
		public string Custom67 { get; set; }

		[NotUpdatableField]
		public string Custom68 { get; set; }

		[NotUpdatableField]
		public string Custom69 { get; set; }

		[NotUpdatableField]
		public string Custom70 { get; set; }

		[NotUpdatableField]
		public string Custom71 { get; set; }

		[NotUpdatableField]
		public string Custom72 { get; set; }

		[NotUpdatableField]
		public string Custom73 { get; set; }

		[NotUpdatableField]
		public string Custom74 { get; set; }

		[NotUpdatableField]
		public string Custom75 { get; set; }

		[NotUpdatableField]
		public string Custom76 { get; set; }

		[NotUpdatableField]
		public string Custom77 { get; set; }

		[NotUpdatableField]
		public string Custom78 { get; set; }

		[NotUpdatableField]
		public string Custom79 { get; set; }

		[NotUpdatableField]
		public string Custom80 { get; set; }

		[NotUpdatableField]
		public string Custom81 { get; set; }

		[NotUpdatableField]
		public string Custom82 { get; set; }

		[NotUpdatableField]
		public string Custom83 { get; set; }

		[NotUpdatableField]
		public string Custom84 { get; set; }

		[NotUpdatableField]
		public string Custom85 { get; set; }

		[NotUpdatableField]
		public string Custom86 { get; set; }

		[NotUpdatableField]
		public string Custom87 { get; set; }

		[NotUpdatableField]
		public string Custom88 { get; set; }

		[NotUpdatableField]
		public string Custom89 { get; set; }

		[NotUpdatableField]
		public string Custom90 { get; set; }

		/// <summary>
		/// Ignore keeps OrmLite from reading or writing CustomValues, so after a query it stays
		/// null unless other code fills it.
		/// </summary>
		[Ignore]
		[NotUpdatableField]
		public string[] CustomValues { get; set; }
	}
}
