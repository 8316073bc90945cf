/*
 * Holds one row of the ad hoc test view for reports. It carries the test's own columns, display
 * names, run statistics and details of its most recent run. Step counts, escalation data and the
 * combined notes text follow. Nullable properties tell a missing value apart from zero.
 */
using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Common.Domain.Views
{
	/// <summary>
	/// Test row of the ad hoc (report) view of Tests, with its last-run and step statistics. The Y/N
	/// flags IsActive, IsTokenized and IsAutomated are booleans here.
	/// </summary>
	public class TestAdHoc : CustomSpecificDomainEntityBase, IEntity, IIdentifiableEntity<int>, IProjectSpecificDomainEntity, IHasAllNotes
	{
		public string FolderName { get; set; }

		public string AssignedToName { get; set; }

		public string UserName { get; set; }

		public string OwnerName { get; set; }

		public string LastRunByName { get; set; }

		public int Id { get; set; }

		public int Version { get; set; }

		public int ProjectId { get; set; }

		public int? FolderId { get; set; }

		public string Title { get; set; }

		public bool IsActive { get; set; }

		public string StatusCode { get; set; }

		public string ExecutionType { get; set; }

		public string TestType { get; set; }

		public string Priority { get; set; }

		public string Description { get; set; }

		public DateTime DateCreated { get; set; }

		public DateTime DateUpdated { get; set; }

		public int? CreateUserId { get; set; }

		public int UpdateUserId { get; set; }

		public int? AssigneeUserId { get; set; }

		public int? OwnerUserId { get; set; }

		public int? OriginalId { get; set; }

		public int? ImportId { get; set; }

		public int? ScriptSourceId { get; set; }

		public bool IsTokenized { get; set; }

		public string TokenFileTitle { get; set; }

		public string TestTokens { get; set; }

		public int Steps { get; set; }

		public int ExpectedResult { get; set; }

		public int? DefaultHostId { get; set; }

		public string DefaultHostName { get; set; }

		public int IterationCnt { get; set; }

		/// <summary>
		/// NbrFailStatus, NbrPassStatus and NbrTimesRun are separate ints; nothing here makes the
		/// pass and fail counts add up to NbrTimesRun.
		/// </summary>
		public int NbrFailStatus { get; set; }

		public int NbrPassStatus { get; set; }

		/// <summary>
		/// AvgRunTime is an int and AvgRunTimeFormated is a separate text; the class does no
		/// formatting, so the two agree only as far as whatever fills them makes them.
		/// </summary>
		public int AvgRunTime { get; set; }

		public string AvgRunTimeFormated { get; set; }

		public int NbrTimesRun { get; set; }

		/// <summary>
		/// LastRunByUserId, LastRunTestSet, LastRunTestConfigId and LastRunReleaseId are plain ints
		/// while LastRunDate is nullable, so a row whose LastRunDate is null may still show 0 in
		/// these ids.
		/// </summary>
		public int LastRunByUserId { get; set; }

		public int LastRunTestSet { get; set; }

		public string LastRunTestSetTitle { get; set; }

		public DateTime? LastRunDate { get; set; }

		public string LastRunStatus { get; set; }

		public int LastRunTestConfigId { get; set; }

		public string LastRunTestConfigName { get; set; }

		public int LastRunReleaseId { get; set; }

		public string LastRunReleaseName { get; set; }

		public int NbrSteps { get; set; }

		public string NotesDescription { get; set; }

		public int NbrEscalations { get; set; }

		public DateTime? DateLastEscalated { get; set; }

		public int? LastEscalationRuleId { get; set; }

		public string LastEscalationRule { get; set; }

		public int? NbrFilesNotSecured { get; set; }

		public int NbrFiles { get; set; }

		public int NbrNotes { get; set; }

		public int NbrEvents { get; set; }

		public string ScriptName { get; set; }

		public int? NbrSchedules { get; set; }

		public int? NbrAutomations { get; set; }

		public bool IsAutomated { get; set; }

		public string ProjName { get; set; }

		/// <summary>
		/// The Step properties are all ints, StepDateCreated and StepDateUpdated included, so they
		/// hold numbers rather than DateTime values.
		/// </summary>
		public int StepCreatedBy { get; set; }

		public int StepCritical { get; set; }

		public int StepDateCreated { get; set; }

		public int StepDateUpdated { get; set; }

		public int TestStepId { get; set; }

		public int StepUpdatedBy { get; set; }

		public string AllNotes { get; set; }
	}
}
