/*
 * Defines five serialized contracts for test management: test definitions, test configurations,
 * test runs, the items within a run, and per-step run results. Test and TestConfiguration derive
 * from Custom and also implement ISoapObject, while the three run classes implement only
 * ISoapObject, so anything inherited from Custom is present only on the first two. The run classes
 * refer to one another through plain integer ids with matching names, such as TestRunId and
 * TestRunItemId, and nothing in these classes checks that those ids agree. Every member has an
 * explicit DataMember name, so wire names stay fixed if properties are renamed.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;

using welvoDor.Service.Entity.Common.DataObjects.Interfaces;

namespace welvoDor.Service.Entity.DataObjects
{
    /// <summary>
    /// The lookup names are grouped ahead of the ids in source, but the serializer writes members
    /// alphabetically, so this grouping has no effect on output.
    /// </summary>
    [DataContract(Namespace = "http://www.alvora.com/")]
    public class Test : Custom, ISoapObject
    {   //----------------------------------------------------
        // Lookups
        [DataMember(Name = "FolderName")]
        public string FolderName { get; set; }
        /// <summary>
        /// Display names travel beside the user ids declared below, and this class does not derive
        /// one from the other, so whoever fills the object must set both.
        /// </summary>
        [DataMember(Name = "AssignedToName")]
        public string AssignedToName { get; set; }
        [DataMember(Name = "UserName")]
        public string UserName { get; set; } // Project TESTER Name
        [DataMember(Name = "OwnerName")]
        public string OwnerName { get; set; } // Project Owner Name
        [DataMember(Name = "LastRunByName")]
        public string LastRunByName { get; set; } // Full Name of the Last Person who ran this test

        //----------------------------------------------------
        // common fields           
        [DataMember(Name = "TestId")]
        public int TestId { get; set; }
        /// <summary>
        /// Version is a plain int, so a test whose version was never set serializes as version 0.
        /// </summary>
        [DataMember(Name = "Version")]
        public int Version { get; set; }
        [DataMember(Name = "ProjId")]
        public int ProjId { get; set; }
        [DataMember(Name = "FolderId")]
        public int FolderId { get; set; }
        [DataMember(Name = "Title")]
        public string Title { get; set; }
        [DataMember(Name = "IsActive")]
        public string IsActive { get; set; } //Y/N
        [DataMember(Name = "StatusCode")]
        public string StatusCode { get; set; } // new, in progress, cancelled, done, etc.
        /// <summary>
        /// ExecutionType and TestType are free strings, and this class enforces none of the values
        /// named in the trailing comments.
        /// </summary>
        [DataMember(Name = "ExecutionType")]
        public string ExecutionType { get; set; } // manual/Automation
        [DataMember(Name = "TestType")]
        public string TestType { get; set; } 
        [DataMember(Name = "Priority")]
        public string Priority { get; set; }
        [DataMember(Name = "Description")]
        public string Description { get; set; }
        [DataMember(Name = "DateCreated")]
        public DateTime DateCreated { get; set; }
        [DataMember(Name = "DateUpdated")]
        public DateTime DateUpdated { get; set; }
        [DataMember(Name = "CreateUserId")]
        public int CreateUserId { get; set; }
        [DataMember(Name = "UpdateUserId")]
        public int UpdateUserId { get; set; }
        [DataMember(Name = "AssigneeUserId")]
        public int AssigneeUserId { get; set; }
        [DataMember(Name = "OwnerUserId")]
        public int OwnerUserId { get; set; }
        [DataMember(Name = "OriginalId")]    // main test version this version came from (from copy, import or export)
        public int OriginalId { get; set; }
        [DataMember(Name = "ImportId")]     // Unique Id to track Batch and for roll backs
        public int ImportId { get; set; }
        [DataMember(Name = "ScriptSourceId")]     // Integration Id from external systems
        public int ScriptSourceId { get; set; }
        //----------------------------------------------------
        // Historical Run Info
        [DataMember(Name = "NbrFailStatus")]
        public int NbrFailStatus { get; set; }
        [DataMember(Name = "NbrPassStatus")]
        public int NbrPassStatus { get; set; }
        /// <summary>
        /// AvgRunTime and its formatted string are both sent and neither is computed here, so
        /// updating one without the other leaves clients seeing two different values.
        /// </summary>
        [DataMember(Name = "AvgRunTime")]
        public int AvgRunTime { get; set; }
        [DataMember(Name = "AvgRunTimeFormated")]
        public string AvgRunTimeFormated { get; set; } // Display Format for clients
        [DataMember(Name = "NbrTimesRun")]
        public int NbrTimesRun { get; set; }
        [DataMember(Name = "LastRunByUserId")]
        public int LastRunByUserId { get; set; }
        /// <summary>
        /// LastRunTestSet holds an id and LastRunTestSetTitle holds its text; each is set
        /// separately and nothing here keeps them matched.
        /// </summary>
        [DataMember(Name = "LastRunTestSet")]
        public int LastRunTestSet { get; set; }
        [DataMember(Name = "LastRunTestSetTitle")]
        public string LastRunTestSetTitle { get; set; }
        /// <summary>
        /// A test with no run recorded still sends a LastRunDate, and if it is left unset that
        /// value is DateTime.MinValue.
        /// </summary>
        [DataMember(Name = "LastRunDate")]
        public DateTime LastRunDate { get; set; }
        [DataMember(Name = "LastRunStatus")]
        public string LastRunStatus { get; set; }
        [DataMember(Name = "NbrSteps")]
        public int NbrSteps { get; set; }         // Number of steps to execute in this test
        //----------------------------------------------------
        // Calculated Fields
        [DataMember(Name = "ScriptName")]
        public string ScriptName { get; set; }
        [DataMember(Name = "NotesDescription")]
        public string NotesDescription { get; set; }


        //------------------------------
        // Escalation Fields
        [DataMember(Name = "NbrEscalations")]
        public int NbrEscalations { get; set; }
        [DataMember(Name = "DateLastEscalated")]
        public DateTime DateLastEscalated { get; set; }
        [DataMember(Name = "LastEscalationRuleId")]
        public int LastEscalationRuleId { get; set; }
        [DataMember(Name = "LastEscalationRule")]
        public string LastEscalationRule { get; set; }
        //------------------------------
        // Extra Fields
        [DataMember(Name = "NbrFilesNotSecured")]
        public int NbrFilesNotSecured { get; set; }
        //------------------------------
        // Fields totals for children items and  EXECUTION Count's
        //------------------------------
        // Counts
        [DataMember(Name = "NbrFiles")]
        public int NbrFiles { get; set; }
        [DataMember(Name = "NbrNotes")]
        public int NbrNotes { get; set; }
        [DataMember(Name = "NbrEvents")]
        public int NbrEvents { get; set; }
        //------------------------------
    }

    /// <summary>
    /// A configuration shares the project, folder, owner and import fields used by Test, but has no
    /// run history or escalation members.
    /// </summary>
    [DataContract(Namespace = "http://www.alvora.com/")]
    public class TestConfiguration : Custom, ISoapObject
    {
        [DataMember(Name = "ConfigId")]
        public int ConfigId { get; set; }
        [DataMember(Name = "ProjId")]
        public int ProjId { get; set; }
        [DataMember(Name = "FolderId")]
        public int FolderId { get; set; }
        [DataMember(Name = "ConfigurationName")]
        public string ConfigurationName { get; set; }
        [DataMember(Name = "Description")]
        public string Description { get; set; }
        [DataMember(Name = "IsActive")]
        public string IsActive { get; set; } //Y/N
        [DataMember(Name = "CreateUserId")]
        public int CreateUserId { get; set; }
        [DataMember(Name = "UpdateUserId")]
        public int UpdateUserId { get; set; }
        [DataMember(Name = "DateCreated")]
        public DateTime DateCreated { get; set; }
        [DataMember(Name = "DateUpdated")]
        public DateTime DateUpdated { get; set; }
        [DataMember(Name = "OwnerUserId")]
        public int OwnerUserId { get; set; }
        [DataMember(Name = "OriginalId")]    // Main Config this version came from (from copy, import or export)
        public int OriginalId { get; set; }
        [DataMember(Name = "ImportId")]     // Unique Id to track Batch and for roll backs
        public int ImportId { get; set; }
        //------------------------------
        // Extra Fields
        [DataMember(Name = "OwnerName")]
        public string OwnerName { get; set; }
        [DataMember(Name = "NbrFilesNotSecured")]
        public int NbrFilesNotSecured { get; set; }
        [DataMember(Name = "FolderName")]
        public string FolderName { get; set; }
        //------------------------------
        // Updated byfield
        [DataMember(Name = "UserName")]
        public string UserName { get; set; }
        //------------------------------
        // Fields totals for children items and  EXECUTION Count's
        //------------------------------
        // Counts
        [DataMember(Name = "NbrFiles")]
        public int NbrFiles { get; set; }
        [DataMember(Name = "NbrNotes")]
        public int NbrNotes { get; set; }
        /// <summary>
        /// NotesDescription is text sent alongside the NbrNotes count, and nothing here builds it
        /// from the notes themselves.
        /// </summary>
        [DataMember(Name = "NotesDescription")]
        public string NotesDescription { get; set; }
    }

    /// <summary>
    /// A run implements ISoapObject without deriving from Custom, so it carries only the members
    /// declared here.
    /// </summary>
    [DataContract(Namespace = "http://www.alvora.com/")]
    public class TestRun : ISoapObject
    {
        [DataMember(Name = "TestRunId")]
        public int TestRunId { get; set; }
        [DataMember(Name = "TestSetId")]
        public int TestSetId { get; set; }
        [DataMember(Name = "TestSetName")]
        public string TestSetName { get; set; }
        [DataMember(Name = "TestConfigId")]
        public int TestConfigId { get; set; }
        [DataMember(Name = "ConfigurationName")]
        public string ConfigurationName { get; set; }
        [DataMember(Name = "ReleaseId")]
        public int ReleaseId { get; set; }
        [DataMember(Name = "ProjId")]
        public int ProjId { get; set; }
        [DataMember(Name = "RunByUserId")]
        public int RunByUserId { get; set; }
        [DataMember(Name = "RunByUserName")]
        public string RunByUserName { get; set; }
        /// <summary>
        /// IsSequential is a string, not a bool, so it may arrive as null as well as holding a
        /// value.
        /// </summary>
        [DataMember(Name = "IsSequential")]
        public string IsSequential { get; set; }
        [DataMember(Name = "StatusCode")]
        public string StatusCode { get; set; }
        [DataMember(Name = "ExecutionType")]
        public string ExecutionType { get; set; }
        [DataMember(Name = "DateStarted")]
        public DateTime DateStarted { get; set; }
        [DataMember(Name = "DateFinished")]
        public DateTime DateFinished { get; set; }
        /// <summary>
        /// NbrTests is sent with the passed, failed, blocked and awaiting counts, and this class
        /// does not check that those four add up to it. For example, 10 tests with 6 passed, 2
        /// failed, 1 blocked and 1 awaiting is consistent, but 10 tests with 6, 2, 1 and 0 would
        /// still serialize unchanged.
        /// </summary>
        [DataMember(Name = "NbrTests")]
        public int NbrTests { get; set; }
        [DataMember(Name = "NbrPassed")]
        public int NbrPassed { get; set; }
        [DataMember(Name = "NbrFailed")]
        public int NbrFailed { get; set; }
        [DataMember(Name = "NbrBlocked")]
        public int NbrBlocked { get; set; }
        [DataMember(Name = "NbrAwaitingRun")]
        public int NbrAwaitingRun { get; set; }
        /// <summary>
        /// RunTime is an int whose unit is not fixed here, and RunTimeFormated is its display text,
        /// which whoever fills the object must keep in step.
        /// </summary>
        [DataMember(Name = "RunTime")]
        public int RunTime { get; set; }
        [DataMember(Name = "RunTimeFormated")]
        public string RunTimeFormated { get; set; }
        // Calculated Fields
        [DataMember(Name = "ReleaseName")]
        public string ReleaseName { get; set; }
        /// <summary>
        /// TestId and HostId sit under the calculated-fields heading but are ordinary settable
        /// ints, and this class ties the run-level TestId to no TestRunItem.
        /// </summary>
        [DataMember(Name = "TestId")]
        public int TestId { get; set; }
        [DataMember(Name = "HostId")]
        public int HostId { get; set; }
        //------------------------------
    }

    /// <summary>
    /// An item links back to a run through TestRunId and to a test through TestId and Version.
    /// These are plain ints, and nothing here keeps Seq unique or ordered within a run.
    /// </summary>
    [DataContract(Namespace = "http://www.alvora.com/")]
    public class TestRunItem : ISoapObject
    {
        [DataMember(Name = "TestRunItemId")]
        public int TestRunItemId { get; set; }
        [DataMember(Name = "TestSetId")]
        public int TestSetId { get; set; }
        [DataMember(Name = "ProjId")]
        public int ProjId { get; set; }
        [DataMember(Name = "TestRunId")]
        public int TestRunId { get; set; }
        [DataMember(Name = "TestId")]
        public int TestId { get; set; }
        [DataMember(Name = "Title")]
        public string Title { get; set; }
        [DataMember(Name = "Version")]
        public int Version { get; set; }
        [DataMember(Name = "Seq")]
        public int Seq { get; set; }
        [DataMember(Name = "StatusCode")]
        public string StatusCode { get; set; }
        [DataMember(Name = "DateStarted")]
        public DateTime DateStarted { get; set; }
        [DataMember(Name = "DateFinished")]
        public DateTime DateFinished { get; set; }
        [DataMember(Name = "RunTime")]
        public int RunTime { get; set; }
        [DataMember(Name = "RunTimeFormated")]
        public string RunTimeFormated { get; set; }
        /// <summary>
        /// IsStoppedOnFail appears on both the item and each TestRunResult as independent strings,
        /// and no rule here makes the two agree.
        /// </summary>
        [DataMember(Name = "IsStoppedOnFail")]
        public string IsStoppedOnFail { get; set; }
        // Calculated Fields
        [DataMember(Name = "RunByUserName")]
        public string RunByUserName { get; set; }
        [DataMember(Name = "ReleaseName")]
        public string ReleaseName { get; set; }
        [DataMember(Name = "ConfigurationName")]
        public string ConfigurationName { get; set; }
        [DataMember(Name = "TestSetName")]
        public string TestSetName { get; set; }
        /// <summary>
        /// AvgRunTime sits beside RunTime on the item, so one item carries both its own time and an
        /// average, and each comes with its own formatted string.
        /// </summary>
        [DataMember(Name = "AvgRunTime")]
        public int AvgRunTime { get; set; }
        [DataMember(Name = "AvgRunTimeFormated")]
        public string AvgRunTimeFormated { get; set; }
        [DataMember(Name = "TestName")]
        public string TestName { get; set; }
        //------------------------------
    }

    /// <summary>
    /// Holds the outcome of one step and is tied to an item only by the TestRunItemId int. Step,
    /// ExpectedResult and ActualResult are free text with no length or null rule in this class.
    /// </summary>
    [DataContract(Namespace = "http://www.alvora.com/")]
    public class TestRunResult : ISoapObject
    {
        [DataMember(Name = "TestRunResultId")]
        public int TestRunResultId { get; set; }
        [DataMember(Name = "TestRunItemId")]
        public int TestRunItemId { get; set; }
        [DataMember(Name = "Seq")]
        public int Seq { get; set; }
        [DataMember(Name = "IsStoppedOnFail")]
        public string IsStoppedOnFail { get; set; }
        [DataMember(Name = "StatusCode")]
        public string StatusCode { get; set; }
        [DataMember(Name = "Step")]
        public string Step { get; set; }
        [DataMember(Name = "ExpectedResult")]
        public string ExpectedResult { get; set; }
        [DataMember(Name = "ActualResult")]
        public string ActualResult { get; set; }
        /// <summary>
        /// The step text is carried as strings next to TestStepId, and this class copies nothing
        /// from a stored step, so the text sent need not match one.
        /// </summary>
        [DataMember(Name = "TestStepId")]
        public int TestStepId { get; set; }
        [DataMember(Name = "ProjId")]
        public int ProjId { get; set; }
        //------------------------------
    }
}
