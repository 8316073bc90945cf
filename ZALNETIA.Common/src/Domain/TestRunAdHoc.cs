using System;
using ZALNETIA.Common.Domain.Attributes;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Common.Domain
{
    /// <summary>
    /// Flat row that joins a test run with its test set, run item, test and result, plus 90 custom
    /// slots inherited from the base class. Counts and nullable dates stay null where a part is
    /// missing. Y/N flags such as IsSequential are strings. RunTime is in seconds and
    /// RunTimeFormated shows it as text, so 62 seconds becomes "1m 2s".
    /// </summary>
    public class TestRunAdHoc : CustomSpecificDomainEntityBase, IEntity, IIdentifiableEntity<int>, IProjectSpecificDomainEntity
    {
        /// <summary>
        /// Test Run Id
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Test Set Id
        /// </summary>
        public int? TestSetId { get; set; }
        /// <summary>
        /// Test Set Name
        /// </summary>
        public string TestSetName { get; set; }
        /// <summary>
        /// Configuration Id
        /// </summary>
        public int? TestConfigId { get; set; }
        /// <summary>
        /// Configuration Name
        /// </summary>
        public string ConfigurationName { get; set; }
        /// <summary>
        /// Release Id
        /// </summary>
        public int? ReleaseId { get; set; }
        /// <summary>
        /// Project Id
        /// </summary>
        public int ProjectId { get; set; }
        /// <summary>
        /// Ran By User Id
        /// </summary>
        public int RunByUserId { get; set; }
        /// <summary>
        /// Ran By Name
        /// </summary>
        public string RunByUserName { get; set; }
        /// <summary>
        /// Y/N Is Sequential Run (yes = true, no = false)
        /// </summary>
        public string IsSequential { get; set; }
        /// <summary>
        /// Test Run Status
        /// </summary>
        public string StatusCode { get; set; }
        /// <summary>
        /// Test Run Type
        /// </summary>
        public string ExecutionType { get; set; }
        /// <summary>
        /// Query DATETIME stamp
        /// </summary>
        public DateTime DateStarted { get; set; }
        /// <summary>
        /// Query DATETIME stamp
        /// </summary>
        public DateTime? DateFinished { get; set; }
        /// <summary>
        /// Nbr of Tests
        /// </summary>
        public int? NbrTests { get; set; }
        /// <summary>
        /// Nbr Passed Tests of all the test in the run
        /// </summary>
        public int? NbrPassed { get; set; }
        /// <summary>
        /// Nbr Failed Tests of all the test in the run
        /// </summary>
        public int? NbrFailed { get; set; }
        /// <summary>
        /// Nbr Blocked Tests of all the test in the run
        /// </summary>
        public int? NbrBlocked { get; set; }
        /// <summary>
        /// Nbr Skipped Tests of all the test in the run
        /// </summary>
        public int? NbrSkipped { get; set; }
        /// <summary>
        /// Nbr Not Applicable Tests of all the test in the run
        /// </summary>
        public int? NbrNotApplicable { get; set; }
        /// <summary>
        /// Nbr Awaiting Run of all the test in the run
        /// </summary>
        public int? NbrAwaitingRun { get; set; }
        /// <summary>
        /// Test Run length in seconds
        /// </summary>
        public int? RunTime { get; set; }
        /// <summary>
        /// Test Run length in formated string [ex. 12s  |  1m 2s  |  10h 21m 35s]
        /// </summary>
        public string RunTimeFormated { get; set; }
        /// <summary>
        /// Release Name
        /// </summary>
        public string ReleaseName { get; set; }
        /// <summary>
        /// Test Run host id
        /// </summary>
        public int RunByHostId { get; set; }
        /// <summary>
        /// Name of host were the test was run on
        /// </summary>
        public string TestHost { get; set; }
        /// <summary>
        /// List of agents available on the host that the test was run on
        /// </summary>
        public string Agents { get; set; }
        /// <summary>
        /// Schedule Id
        /// </summary>
        public int? ScheduleId { get; set; }
        /// <summary>
        /// Project Name
        /// </summary>
        public string ProjName { get; set; }
        /// <summary>
        /// Test Set Original Id
        /// </summary>
        public int? TestSetOriginalId { get; set; }
        /// <summary>
        /// Test Set Import Id
        /// </summary>
        public int? TestSetImportId { get; set; }
        /// <summary>
        /// Test Set Active
        /// </summary>
        public string TestSetIsActive { get; set; }
        /// <summary>
        /// Test Set Status
        /// </summary>
        public string TestSetStatusCode { get; set; }
        /// <summary>
        /// Test Set Priority
        /// </summary>
        public string TestSetPriorityCode { get; set; }
        /// <summary>
        /// Test Run Type
        /// </summary>
        public string TestSetExecutionType { get; set; }
        /// <summary>
        /// Test Set Description
        /// </summary>
        public string TestSetDescription { get; set; }
        /// <summary>
        /// Test Set Date Created
        /// </summary>
        public DateTime? TestSetDateCreated { get; set; }
        /// <summary>
        /// Test Set Date Updated
        /// </summary>
        public DateTime? TestSetDateUpdated { get; set; }
        /// <summary>
        /// Test Set Folder
        /// </summary>
        public string TestSetFolderName { get; set; }
        /// <summary>
        /// Test Set Folder Active
        /// </summary>
        public string TestSetFolderIsActive { get; set; }
        /// <summary>
        /// Test Set Assignee Display Name
        /// </summary>
        public string TestSetAssignedToName { get; set; }
        /// <summary>
        /// Test Set Author Display Name
        /// </summary>
        public string TestSetUserName { get; set; }
        /// <summary>
        /// Test Set Owner Display Name
        /// </summary>
        public string TestSetOwnerName { get; set; }
        /// <summary>
        /// Test Set Nbr Times Run
        /// </summary>
        public int TestSetNbrTimesRun { get; set; }
        /// <summary>
        /// Test Set Average Run Time Formated  [ex. 12s  |  1m 2s  |  10h 21m 35s]
        /// </summary>
        public string TestSetAvgRunTimeFormated { get; set; }
        /// <summary>
        /// Test Run Item Id
        /// </summary>
        public int? TestRunItemId { get; set; }
        /// <summary>
        /// Test Id
        /// </summary>
        public int? TestRunItemTestId { get; set; }
        /// <summary>
        /// Test Name
        /// </summary>
        public string TestRunItemTestName { get; set; }
        /// <summary>
        /// Test Run Item Version
        /// </summary>
        public int? TestRunItemVersion { get; set; }
        /// <summary>
        /// Test Run Item Seq
        /// </summary>
        public int? TestRunItemSeq { get; set; }
        /// <summary>
        /// Test Run Item Status
        /// </summary>
        public string TestRunItemStatusCode { get; set; }
        /// <summary>
        /// Test Run Item Date Started
        /// </summary>
        public DateTime? TestRunItemDateStarted { get; set; }
        /// <summary>
        /// Test Run Item Date Finished
        /// </summary>
        public DateTime? TestRunItemDateFinished { get; set; }
        /// <summary>
        /// Test Run Item length in seconds
        /// </summary>
        public int? TestRunItemRunTime { get; set; }
        /// <summary>
        /// Test Run Item length in formated string [ex. 12s  |  1m 2s  |  10h 21m 35s]
        /// </summary>
        public string TestRunItemRunTimeFormated { get; set; }
        /// <summary>
        /// Y/N Stop Test Run Instance Set on Test Failure (yes = true, no = false)
        /// </summary>
        public string TestRunItemIsStoppedOnFail { get; set; }
        /// <summary>
        /// Last Run User Display Name
        /// </summary>
        public string TestRunItemLastRunByName { get; set; }
        /// <summary>
        /// Test Average Run Time Formated  [ex. 12s  |  1m 2s  |  10h 21m 35s]
        /// </summary>
        public string TestRunItemAvgRunTimeFormated { get; set; }
        /// <summary>
        /// Test Folder
        /// </summary>
        public string TestRunItemFolderName { get; set; }
        /// <summary>
        /// Test Description
        /// </summary>
        public string TestRunItemTestDescription { get; set; }
        /// <summary>
        /// Last Run Date
        /// </summary>
        public DateTime? TestRunItemLastRunDate { get; set; }
        /// <summary>
        /// Test Iteration Count
        /// </summary>
        public int? TestRunItemIterationCnt { get; set; }
        /// <summary>
        /// Is Test Tokenized [yes/no]
        /// </summary>
        public string TestRunItemIsTokenized { get; set; }

        /// <summary>
        /// Test Run Item Date Started
        /// </summary>
        public DateTime TestRunItemStarted { get; set; }
        /// <summary>
        /// Test Run Item Ran By User Id
        /// </summary>
        public int TestRunItemRunByUserId { get; set; }
        /// <summary>
        /// Test Run Item Ran By User Name
        /// </summary>
        public string TestRunItemRunByUserName { get; set; }
        /// <summary>
        /// Test Assignee
        /// </summary>
        public int? TestAssigneeUserId { get; set; }
        /// <summary>
        /// Test Assignee Name
        /// </summary>
        public string TestAssignedToName { get; set; }
        /// <summary>
        /// Test Author Id
        /// </summary>
        public int? TestUserId { get; set; }
        /// <summary>
        /// Test Author Name
        /// </summary>
        public string TestUserName { get; set; }
        /// <summary>
        /// Test Owner Id
        /// </summary>
        public int? TestOwnerId { get; set; }
        /// <summary>
        /// Test Owner Name
        /// </summary>
        public string TestOwnerName { get; set; }
        /// <summary>
        /// Test Is Active
        /// </summary>
        public string TestIsActive { get; set; }
        /// <summary>
        /// Test Status
        /// </summary>
        public string TestStatusCode { get; set; }
        /// <summary>
        /// Test Execution Type
        /// </summary>
        public string TestExecutionType { get; set; }
        /// <summary>
        /// Test Type
        /// </summary>
        public string TestTestType { get; set; }
        /// <summary>
        /// Test Priority 
        /// </summary>
        public string TestPriority { get; set; }
        /// <summary>
        /// Test Description
        /// </summary>
        public string TestDescription { get; set; }
        /// <summary>
        /// Test Date Created
        /// </summary>
        public DateTime? TestDateCreated { get; set; }
        /// <summary>
        /// Test Date Updated
        /// </summary>
        public DateTime? TestDateUpdated { get; set; }
        /// <summary>
        /// Test Original ID
        /// </summary>
        public int? TestOriginalId { get; set; }
        /// <summary>
        /// Test Import ID
        /// </summary>
        public int? TestImportId { get; set; }
        /// <summary>
        /// Test Nbr Times Run
        /// </summary>
        public int TestNbrTimesRun { get; set; }
        /// <summary>
        /// Test No. Steps
        /// </summary>
        public int? TestNbrSteps { get; set; }
        /// <summary>
        /// Test Instance History record that aligns with Test Run Date
        /// </summary>
        public string TestNotesDescription { get; set; }
        /// <summary>
        /// Test Instance History Status Changed record that aligns with Test Run Date
        /// </summary>
        public DateTime? StatusChangedOn { get; set; }
        /// <summary>
        /// Test Instance History Status Changed record that aligns with Test Run Date
        /// </summary>
        public string StatusChangedBy { get; set; }

        /// <summary>
        /// Test Run Result Id
        /// </summary>
        public int? TestRunResultId { get; set; }
        /// <summary>
        /// Result Status is critical  yes/no
        /// </summary>
        public int? TestRunResultIsCritical { get; set; }
        /// <summary>
        /// Result Status
        /// </summary>
        public int? TestRunResultStatusCode { get; set; }
        /// <summary>
        /// Result Step
        /// </summary>
        public int? TestRunResultStep { get; set; }
        /// <summary>
        /// Result Expected Result
        /// </summary>
        public int? TestRunResultExpectedResult { get; set; }
        /// <summary>
        /// Result Actual Result
        /// </summary>
        public int? TestRunResultActualResult { get; set; }
        /// <summary>
        /// Is Automation Test Stopped On Failure
        /// </summary>
        public int? TestRunResultIsStoppedOnFail { get; set; }
        /// <summary>
        /// Test Id
        /// </summary>
        public int? TestId { get; set; }
        /// <summary>
        /// Test Version History Id
        /// </summary>
        public int? TestVersionHistoryId { get; set; }
    }
}
