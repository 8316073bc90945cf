/*
 * Holds one test record as plain get/set properties, each backed by its own private field, with no
 * validation, conversion or derived values anywhere in the class. Some properties carry the
 * NotUpdatableField attribute and the rest do not, and nothing in this class reads that attribute
 * or treats the two groups differently. TestForUpdate wraps an instance and forwards a subset of
 * these properties to it, so a change made through either object lands in the same fields. Unset
 * fields keep the language defaults: 0 for int, null for string and DateTime.MinValue for
 * DateTime.
 */
using System;

namespace zenriVia.Application.DataObjects
{
	/// <summary>
	/// Derives from Custom; the members declared here only store and return values.
	/// </summary>
	public class Test : Custom
	{
		/// <summary>
		/// The constructor sets nothing, so a new instance starts with every field at its default
		/// until a caller fills it.
		/// </summary>
		public Test()
		{
	    }

	    /// <summary>
	    /// FolderName is kept apart from FolderId, and setting one never updates the other, so
	    /// callers must keep the two consistent themselves.
	    /// </summary>
	    [NotUpdatableField()]
	    public string FolderName 
		{
			get { return m_strFolderName; }
	        set { m_strFolderName = value; }
		}

	     /// <summary>
	     /// AssignedToName, like the other name properties below, is stored independently of its
	     /// matching user id (AssigneeUserId here), so changing the id leaves the name stale until
	     /// it is set again.
	     /// </summary>
	     [NotUpdatableField()]
	    public string AssignedToName 
		{
			get { return m_strAssignedToName; }
	        set { m_strAssignedToName = value; }
		}

	     [NotUpdatableField()]
	    public string UserName 
		{
			get { return m_strUserName; }
	        set { m_strUserName = value; }
		}
	     [NotUpdatableField()]
	    public string OwnerName 
		{
			get { return m_strOwnerName; }
	        set { m_strOwnerName = value; }
		}

	     [NotUpdatableField()]
	    public string LastRunByName 
		{
			get { return m_strLastRunByName; }
	        set { m_strLastRunByName = value; }
		}


	    /// <summary>
	    /// TestId is marked NotUpdatableField, yet TestForUpdate still exposes a setter for it, so
	    /// the attribute alone does not stop the value from changing through the wrapper.
	    /// </summary>
	    [NotUpdatableField()]
	    public int TestId
		{
			get { return m_intTestId; }
	        set { m_intTestId = value; }
		}

	    /// <summary>
	    /// Version has no attribute and no increment logic; it changes only when a caller assigns
	    /// it.
	    /// </summary>
	    public int Version
		{
			get { return m_intVersion; }
	        set { m_intVersion = value; }
		}

	    [NotUpdatableField()]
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

	    /// <summary>
	    /// IsActive is a string rather than a bool, and no set of allowed values is enforced;
	    /// whatever text is assigned is returned unchanged.
	    /// </summary>
	    public string IsActive 
		{
			get { return m_strIsActive; }
	        set { m_strIsActive = value; }
		}

	    /// <summary>
	    /// StatusCode, ExecutionType, TestType and Priority are likewise free text with no check
	    /// against a list of codes.
	    /// </summary>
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

	    /// <summary>
	    /// DateCreated and DateUpdated are plain values; neither is stamped automatically when the
	    /// object is built or changed, and an unset date reads as DateTime.MinValue.
	    /// </summary>
	    [NotUpdatableField()]
	    public DateTime DateCreated
		{
			get { return m_dteDateCreated; }
	        set { m_dteDateCreated = value; }
		}

	    [NotUpdatableField()]
	    public DateTime DateUpdated
		{
			get { return m_dteDateUpdated; }
	        set { m_dteDateUpdated = value; }
		}

	    [NotUpdatableField()]
	    public int CreateUserId
		{
			get { return m_intCreateUserId; }
	        set { m_intCreateUserId = value; }
		}

	    [NotUpdatableField()]
	    public int UpdateUserId
		{
			get { return m_intUpdateUserId; }
	        set { m_intUpdateUserId = value; }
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

	    /// <summary>
	    /// The run counters NbrFailStatus, NbrPassStatus and NbrTimesRun are set independently;
	    /// nothing checks, for example, that 3 passes plus 2 failures matches a NbrTimesRun of 5.
	    /// </summary>
	    [NotUpdatableField()]
	    public int NbrFailStatus
		{
			get { return m_intNbrFailStatus; }
	        set { m_intNbrFailStatus = value; }
		}

	    [NotUpdatableField()]
	    public int NbrPassStatus
		{
			get { return m_intNbrPassStatus; }
	        set { m_intNbrPassStatus = value; }
		}

	    /// <summary>
	    /// AvgRunTime and AvgRunTimeFormated are separate fields: assigning AvgRunTime does not
	    /// rebuild the formatted string, so both must be set together to stay in agreement.
	    /// </summary>
	    [NotUpdatableField()]
	    public int AvgRunTime
		{
			get { return m_intAvgRunTime; }
	        set { m_intAvgRunTime = value; }
		}

	    [NotUpdatableField()]
	    public string AvgRunTimeFormated
		{
			get { return m_strAvgRunTimeFormated; }
	        set { m_strAvgRunTimeFormated = value; }
		}

	    [NotUpdatableField()]
	    public int NbrTimesRun
		{
			get { return m_intNbrTimesRun; }
	        set { m_intNbrTimesRun = value; }
		}

	    [NotUpdatableField()]
	    public int LastRunByUserId
		{
			get { return m_intLastRunByUserId; }
	        set { m_intLastRunByUserId = value; }
		}

	    /// <summary>
	    /// LastRunTestSet holds an int while LastRunTestSetTitle holds text; like the other paired
	    /// fields, they are not linked.
	    /// </summary>
	    [NotUpdatableField()]
	    public int LastRunTestSet
		{
			get { return m_intLastRunTestSet; }
	        set { m_intLastRunTestSet = value; }
		}

	    [NotUpdatableField()]
	    public string LastRunTestSetTitle
		{
			get { return m_strLastRunTestSetTitle; }
	        set { m_strLastRunTestSetTitle = value; }
		}

	    [NotUpdatableField()]
	    public DateTime LastRunDate
		{
			get { return m_dteLastRunDate; }
	        set { m_dteLastRunDate = value; }
		}

	    [NotUpdatableField()]
	    public string LastRunStatus
		{
			get { return m_strLastRunStatus; }
	        set { m_strLastRunStatus = value; }
		}

	    [NotUpdatableField()]
	    public int NbrSteps
		{
			get { return m_intNbrSteps; }
	        set { m_intNbrSteps = value; }
		}

	    [NotUpdatableField()]
	    public string NotesDescription
		{
			get { return m_strNotesDescription; }
	        set { m_strNotesDescription = value; }
		}

	    [NotUpdatableField()]
	    public int NbrEscalations
		{
			get { return m_intNbrEscalations; }
	        set { m_intNbrEscalations = value; }
		}

	    /// <summary>
	    /// DateLastEscalated stays at DateTime.MinValue until assigned, whatever NbrEscalations
	    /// holds.
	    /// </summary>
	    [NotUpdatableField()]
	    public DateTime DateLastEscalated
		{
			get { return m_dteDateLastEscalated; }
	        set { m_dteDateLastEscalated = value; }
		}

	    [NotUpdatableField()]
	    public int LastEscalationRuleId
		{
			get { return m_intLastEscalationRuleId; }
	        set { m_intLastEscalationRuleId = value; }
		}

	    [NotUpdatableField()]
	    public string LastEscalationRule
		{
			get { return m_strLastEscalationRule; }
	        set { m_strLastEscalationRule = value; }
		}

	    /// <summary>
	    /// NbrFilesNotSecured and NbrFiles are independent counts; nothing keeps the first at or
	    /// below the second.
	    /// </summary>
	    [NotUpdatableField()]
	    public int NbrFilesNotSecured
		{
			get { return m_intNbrFilesNotSecured; }
	        set { m_intNbrFilesNotSecured = value; }
		}

	    [NotUpdatableField()]
	    public int NbrFiles
		{
			get { return m_intNbrFiles; }
	        set { m_intNbrFiles = value; }
		}

	    [NotUpdatableField()]
	    public int NbrNotes
		{
			get { return m_intNbrNotes; }
	        set { m_intNbrNotes = value; }
		}

	    [NotUpdatableField()]
	    public int NbrEvents
		{
			get { return m_intNbrEvents; }
	        set { m_intNbrEvents = value; }
		}

	    [NotUpdatableField()]
	    public string ScriptName
		{
			get { return m_strScriptName; }
	        set { m_strScriptName = value; }
		}




	    /// <summary>
	    /// The backing fields follow the property order above, and each property reads and writes
	    /// exactly one of them with no side effects.
	    /// </summary>
	    private string m_strFolderName;
	
	    private string m_strAssignedToName;
	
	    private string m_strUserName;
	
	    private string m_strOwnerName;
	
	    private string m_strLastRunByName;
	
	    private int m_intTestId;
	
	    private int m_intVersion;
	
	    private int m_intProjId;
	
	    private int m_intFolderId;
	
	    private string m_strTitle;
	
	    private string m_strIsActive;
	
	    private string m_strStatusCode;
	
	    private string m_strExecutionType;
	
	    private string m_strTestType;
	
	    private string m_strPriority;
	
	    private string m_strDescription;
	
	    private DateTime m_dteDateCreated;
	
	    private DateTime m_dteDateUpdated;
	
	    private int m_intCreateUserId;
	
	    private int m_intUpdateUserId;
	
	    private int m_intAssigneeUserId;
	
	    private int m_intOwnerUserId;
	
	    private int m_intOriginalId;
	
	    private int m_intImportId;
	
	    private int m_intScriptSourceId;
	
	    private int m_intNbrFailStatus;
	
	    private int m_intNbrPassStatus;
	
	    private int m_intAvgRunTime;
	
	    private string m_strAvgRunTimeFormated;
	
	    private int m_intNbrTimesRun;
	
	    private int m_intLastRunByUserId;
	
	    private int m_intLastRunTestSet;
	
	    private string m_strLastRunTestSetTitle;
	
	    private DateTime m_dteLastRunDate;
	
	    private string m_strLastRunStatus;
	
	    private int m_intNbrSteps;
	
	    private string m_strNotesDescription;
	
	    private int m_intNbrEscalations;
	
	    private DateTime m_dteDateLastEscalated;
	
	    private int m_intLastEscalationRuleId;
	
	    private string m_strLastEscalationRule;
	
	    private int m_intNbrFilesNotSecured;
	
	    private int m_intNbrFiles;
	
	    private int m_intNbrNotes;
	
	    private int m_intNbrEvents;
	
	    private string m_strScriptName;
	}
}
