/*
 * Holds one test set item as a plain mutable record: fifty-five private fields, each read and
 * written by a matching public property with no logic between them. Besides the item's own keys,
 * order and flags, it carries test-level values, display names and run, escalation, file and note
 * counts. None of these are recomputed or cross-checked here. The parameterless constructor does
 * nothing, so a new instance keeps language defaults until a caller fills it.
 */
using System;
using System.ComponentModel;

namespace zenriVia.Application.DataObjects
{
#pragma warning disable 649

    /// <summary>
    /// TestSetItem object
    /// </summary>
    public class TestSetItem
    {

#pragma warning restore 649
        #region Members

        /// <summary>
        /// Integer keys and counts default to 0 until set, so an instance that was never filled
        /// reports 0 rather than a missing value; nothing here rejects 0 or negative numbers.
        /// </summary>
        private int m_intTestSetItemId;
        private int m_intTestSetId;
        private int m_intTestId;
        /// <summary>
        /// Seq is stored as given; this class enforces no uniqueness or ordering among items, so
        /// any sequencing rule must be kept by the code that assigns it.
        /// </summary>
        private int m_intSeq;
        /// <summary>
        /// Flags such as IsActive and IsStoppedOnFail are plain strings, returned exactly as set
        /// with no parsing into bool; they start as null, so callers comparing them should allow
        /// for null.
        /// </summary>
        private string m_strIsActive;
        private string m_strIsStoppedOnFail;
        /// <summary>
        /// DateTime is a value type, so unset dates read as DateTime.MinValue rather than null;
        /// code that treats a date as optional has to test for that value.
        /// </summary>
        private DateTime m_dteDateCreated;
        private DateTime m_dteDateUpdated;
        private int m_intCreateUserId;
        private int m_intUpdateUserId;
        /// <summary>
        /// FolderName is held apart from FolderId; changing either leaves the other untouched, so
        /// the two can disagree.
        /// </summary>
        private string m_strFolderName;
        /// <summary>
        /// Display names are independent strings: AssignedToName is not derived from
        /// AssigneeUserId, OwnerName not from OwnerUserId, LastRunByName not from LastRunByUserId,
        /// so each must be set alongside its id to stay consistent.
        /// </summary>
        private string m_strAssignedToName;
        private string m_strUserName;
        private string m_strOwnerName;
        private string m_strLastRunByName;
        private int m_intVersion;
        private int m_intProjId;
        private int m_intFolderId;
        private string m_strTitle;
        /// <summary>
        /// TestIsActive, TestDateCreated, TestDateUpdated, TestCreateUserId and TestUpdateUserId
        /// are separate from IsActive, DateCreated, DateUpdated, CreateUserId and UpdateUserId;
        /// setting one of a pair never changes the other.
        /// </summary>
        private string m_strTestIsActive;
        private string m_strStatusCode;
        private string m_strExecutionType;
        private string m_strTestType;
        private string m_strPriority;
        private string m_strDescription;
        private DateTime m_dteTestDateCreated;
        private DateTime m_dteTestDateUpdated;
        private int m_intTestCreateUserId;
        private int m_intTestUpdateUserId;
        private int m_intAssigneeUserId;
        private int m_intOwnerUserId;
        private int m_intOriginalId;
        private int m_intImportId;
        private int m_intScriptSourceId;
        /// <summary>
        /// Pass and fail counts are neither summed nor compared with NbrTimesRun; for example
        /// NbrPassStatus 3 and NbrFailStatus 2 can sit beside NbrTimesRun 0 without any error.
        /// </summary>
        private int m_intNbrFailStatus;
        private int m_intNbrPassStatus;
        /// <summary>
        /// AvgRunTime and AvgRunTimeFormated are stored independently; assigning a new AvgRunTime
        /// does not refresh the formatted string, so whoever sets one must also set the other.
        /// </summary>
        private int m_intAvgRunTime;
        private string m_strAvgRunTimeFormated;
        private int m_intNbrTimesRun;
        private int m_intLastRunByUserId;
        /// <summary>
        /// LastRunTestSet and LastRunTestSetTitle, like LastRunDate and LastRunStatus, are set
        /// separately and not checked against each other.
        /// </summary>
        private int m_intLastRunTestSet;
        private string m_strLastRunTestSetTitle;
        private DateTime m_dteLastRunDate;
        private string m_strLastRunStatus;
        private int m_intNbrSteps;
        private string m_strNotesDescription;
        /// <summary>
        /// The escalation count, last date, rule id and rule text are each stored as given, with no
        /// link kept between LastEscalationRuleId and LastEscalationRule.
        /// </summary>
        private int m_intNbrEscalations;
        private DateTime m_dteDateLastEscalated;
        private int m_intLastEscalationRuleId;
        private string m_strLastEscalationRule;
        /// <summary>
        /// NbrFilesNotSecured is not bounded by NbrFiles; a value larger than NbrFiles is accepted
        /// as is.
        /// </summary>
        private int m_intNbrFilesNotSecured;
        private int m_intNbrFiles;
        private int m_intNbrNotes;
        private int m_intNbrEvents;
        /// <summary>
        /// ScriptName and ScriptSourceId are independent; neither is looked up from the other.
        /// </summary>
        private string m_strScriptName;

        #endregion

        #region Constructors

        /// <summary>
        /// Performs no initialisation, so after construction every string is null, every int 0 and
        /// every DateTime DateTime.MinValue.
        /// </summary>
        public TestSetItem()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Each property passes straight through to its field: getters never throw, and setters
        /// accept any value, including null strings and negative numbers, without validation and
        /// without raising any event.
        /// </summary>
        public int TestSetItemId
        {
            get { return m_intTestSetItemId; }
            set { m_intTestSetItemId = value; }
        }

        public int TestSetId
        {
            get { return m_intTestSetId; }
            set { m_intTestSetId = value; }
        }

        public int TestId
        {
            get { return m_intTestId; }
            set { m_intTestId = value; }
        }

        public int Seq
        {
            get { return m_intSeq; }
            set { m_intSeq = value; }
        }

        public string IsActive
        {
            get { return m_strIsActive; }
            set { m_strIsActive = value; }
        }

        public string IsStoppedOnFail
        {
            get { return m_strIsStoppedOnFail; }
            set { m_strIsStoppedOnFail = value; }
        }

        public DateTime DateCreated
        {
            get { return m_dteDateCreated; }
            set { m_dteDateCreated = value; }
        }

        public DateTime DateUpdated
        {
            get { return m_dteDateUpdated; }
            set { m_dteDateUpdated = value; }
        }

        public int CreateUserId
        {
            get { return m_intCreateUserId; }
            set { m_intCreateUserId = value; }
        }

        public int UpdateUserId
        {
            get { return m_intUpdateUserId; }
            set { m_intUpdateUserId = value; }
        }

        public string FolderName
        {
            get { return m_strFolderName; }
            set { m_strFolderName = value; }
        }

        public string AssignedToName
        {
            get { return m_strAssignedToName; }
            set { m_strAssignedToName = value; }
        }

        public string UserName
        {
            get { return m_strUserName; }
            set { m_strUserName = value; }
        }

        public string OwnerName
        {
            get { return m_strOwnerName; }
            set { m_strOwnerName = value; }
        }

        public string LastRunByName
        {
            get { return m_strLastRunByName; }
            set { m_strLastRunByName = value; }
        }

        public int Version
        {
            get { return m_intVersion; }
            set { m_intVersion = value; }
        }

        public int ProjId
        {
            get { return m_intProjId; }
            set { m_intProjId = value; }
        }

        public int FolderId
        {
            get { return m_intFolderId; }
            set { m_intFolderId = value; }
        }

        public string Title
        {
            get { return m_strTitle; }
            set { m_strTitle = value; }
        }

        public string TestIsActive
        {
            get { return m_strTestIsActive; }
            set { m_strTestIsActive = value; }
        }

        public string StatusCode
        {
            get { return m_strStatusCode; }
            set { m_strStatusCode = value; }
        }

        public string ExecutionType
        {
            get { return m_strExecutionType; }
            set { m_strExecutionType = value; }
        }

        public string TestType
        {
            get { return m_strTestType; }
            set { m_strTestType = value; }
        }

        public string Priority
        {
            get { return m_strPriority; }
            set { m_strPriority = value; }
        }

        public string Description
        {
            get { return m_strDescription; }
            set { m_strDescription = value; }
        }

        public DateTime TestDateCreated
        {
            get { return m_dteTestDateCreated; }
            set { m_dteTestDateCreated = value; }
        }

        public DateTime TestDateUpdated
        {
            get { return m_dteTestDateUpdated; }
            set { m_dteTestDateUpdated = value; }
        }

        public int TestCreateUserId
        {
            get { return m_intTestCreateUserId; }
            set { m_intTestCreateUserId = value; }
        }

        public int TestUpdateUserId
        {
            get { return m_intTestUpdateUserId; }
            set { m_intTestUpdateUserId = value; }
        }

        public int AssigneeUserId
        {
            get { return m_intAssigneeUserId; }
            set { m_intAssigneeUserId = value; }
        }

        public int OwnerUserId
        {
            get { return m_intOwnerUserId; }
            set { m_intOwnerUserId = value; }
        }

        public int OriginalId
        {
            get { return m_intOriginalId; }
            set { m_intOriginalId = value; }
        }

        public int ImportId
        {
            get { return m_intImportId; }
            set { m_intImportId = value; }
        }

        public int ScriptSourceId
        {
            get { return m_intScriptSourceId; }
            set { m_intScriptSourceId = value; }
        }

        public int NbrFailStatus
        {
            get { return m_intNbrFailStatus; }
            set { m_intNbrFailStatus = value; }
        }

        public int NbrPassStatus
        {
            get { return m_intNbrPassStatus; }
            set { m_intNbrPassStatus = value; }
        }

        public int AvgRunTime
        {
            get { return m_intAvgRunTime; }
            set { m_intAvgRunTime = value; }
        }

        public string AvgRunTimeFormated
        {
            get { return m_strAvgRunTimeFormated; }
            set { m_strAvgRunTimeFormated = value; }
        }

        public int NbrTimesRun
        {
            get { return m_intNbrTimesRun; }
            set { m_intNbrTimesRun = value; }
        }

        public int LastRunByUserId
        {
            get { return m_intLastRunByUserId; }
            set { m_intLastRunByUserId = value; }
        }

        public int LastRunTestSet
        {
            get { return m_intLastRunTestSet; }
            set { m_intLastRunTestSet = value; }
        }

        public string LastRunTestSetTitle
        {
            get { return m_strLastRunTestSetTitle; }
            set { m_strLastRunTestSetTitle = value; }
        }

        public DateTime LastRunDate
        {
            get { return m_dteLastRunDate; }
            set { m_dteLastRunDate = value; }
        }

        public string LastRunStatus
        {
            get { return m_strLastRunStatus; }
            set { m_strLastRunStatus = value; }
        }

        public int NbrSteps
        {
            get { return m_intNbrSteps; }
            set { m_intNbrSteps = value; }
        }

        public string NotesDescription
        {
            get { return m_strNotesDescription; }
            set { m_strNotesDescription = value; }
        }

        public int NbrEscalations
        {
            get { return m_intNbrEscalations; }
            set { m_intNbrEscalations = value; }
        }

        public DateTime DateLastEscalated
        {
            get { return m_dteDateLastEscalated; }
            set { m_dteDateLastEscalated = value; }
        }

        public int LastEscalationRuleId
        {
            get { return m_intLastEscalationRuleId; }
            set { m_intLastEscalationRuleId = value; }
        }

        public string LastEscalationRule
        {
            get { return m_strLastEscalationRule; }
            set { m_strLastEscalationRule = value; }
        }

        public int NbrFilesNotSecured
        {
            get { return m_intNbrFilesNotSecured; }
            set { m_intNbrFilesNotSecured = value; }
        }

        public int NbrFiles
        {
            get { return m_intNbrFiles; }
            set { m_intNbrFiles = value; }
        }

        public int NbrNotes
        {
            get { return m_intNbrNotes; }
            set { m_intNbrNotes = value; }
        }

        public int NbrEvents
        {
            get { return m_intNbrEvents; }
            set { m_intNbrEvents = value; }
        }

        public string ScriptName
        {
            get { return m_strScriptName; }
            set { m_strScriptName = value; }
        }
    #endregion
    }
}
