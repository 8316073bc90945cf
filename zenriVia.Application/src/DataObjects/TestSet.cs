/*
 * Holds one test-set record as a large mutable property bag that derives from Custom: each
 * property declared here reads or writes exactly one private field, with no validation and no
 * computed values. The fields mix values that TestSetForUpdate forwards, such as title, flags,
 * codes, dates and hours, with summary values it does not forward, such as run counts, last-run
 * data, escalation data and file, note and event counts. All of them are plain stored values that
 * other code must fill, so a summary value stays at its default of 0, null or DateTime.MinValue
 * until it is assigned.
 */
using System;
using System.ComponentModel;

namespace zenriVia.Application.DataObjects
{
public class TestSet : Custom
{

	private int m_intTestSetId;
	private int m_intProjId;
	private int m_intFolderId;
	private int m_intCreateUserId;
	private int m_intUpdateUserId;
	/// <summary>
	/// OriginalId and ImportId are plain ints defaulting to 0; nothing here distinguishes an unset
	/// link from one set to 0.
	/// </summary>
	private int m_intOriginalId;
	private int m_intImportId;
	private int m_intOwnerUserId;
	private int m_intAssigneeUserId;
	private string m_strTitle;
	/// <summary>
	/// IsActive, IsSequential and the status, priority and execution-type codes are strings, and no
	/// setter enforces a fixed set of values.
	/// </summary>
	private string m_strIsActive;
	private string m_strIsSequential;
	private string m_strStatusCode;
	private string m_strPriorityCode;
	private string m_strExecutionType;
	private string m_strDescription;
	private System.DateTime m_dteDateCreated;
	private System.DateTime m_dteDateUpdated;
	/// <summary>
	/// The four estimated and actual dates default to DateTime.MinValue when never set, and no
	/// setter checks that a start precedes its finish, so EstStart later than EstFinish is stored
	/// as given.
	/// </summary>
	private System.DateTime m_dteEstStart;
	private System.DateTime m_dteEstFinish;
	private System.DateTime m_dteActStart;
	private System.DateTime m_dteActFinish;
	/// <summary>
	/// FolderName, AssignedToName, UserName and OwnerName are stored text beside the ids; changing
	/// FolderId or OwnerUserId does not update them.
	/// </summary>
	private string m_strFolderName;
	private string m_strAssignedToName;
	private string m_strUserName;
	private string m_strOwnerName;
	/// <summary>
	/// NbrTests, NbrTimesRun and the last-run fields hold whatever was last assigned; no property
	/// here derives them from other data in this class.
	/// </summary>
	private int m_intNbrTests;
	private string m_strLastRunStatus;
	private System.DateTime m_dteLastRunDate;
	private int m_intLastRunByUserId;
	private string m_strLastRunByUserName;
	private int m_intNbrTimesRun;
	/// <summary>
	/// AvgRunTime and AvgRunTimeFormated are separate fields; setting the number leaves the text
	/// unchanged.
	/// </summary>
	private int m_intAvgRunTime;
	private string m_strAvgRunTimeFormated;
	private string m_strNotesDescription;
	/// <summary>
	/// The escalation count, last date, last rule id and last rule text are four independent
	/// fields; setting LastEscalationRuleId does not fill LastEscalationRule.
	/// </summary>
	private int m_intNbrEscalations;
	private System.DateTime m_dteDateLastEscalated;
	private int m_intLastEscalationRuleId;
	private string m_strLastEscalationRule;
	/// <summary>
	/// NbrFilesNotSecured and NbrFiles are independent fields, so no rule here keeps the first at
	/// or below the second.
	/// </summary>
	private int m_intNbrFilesNotSecured;
	private int m_intNbrFiles;
	private int m_intNbrNotes;
	private int m_intNbrEvents;
	/// <summary>
	/// PctComplete is an int with no range check, so values below 0 or above 100 are kept as given.
	/// </summary>
	private int m_intPctComplete;
	/// <summary>
	/// The hour fields use decimal, so fractional hours such as 2.5 are stored exactly.
	/// EstHrsRemaining is not recalculated from EstHrs and ActHrs: EstHrs 10 and ActHrs 4 leave
	/// EstHrsRemaining at 0 unless 6 is assigned to it directly.
	/// </summary>
	private decimal m_decEstHrs;
	private decimal m_decActHrs;
	private decimal m_decEstHrsRemaining;
	public TestSet()
	{
	}
	public int TestSetId
	{
		get
		{
			return this.m_intTestSetId;
		}
		set
		{
			this.m_intTestSetId = value;
		}
	}

	public int ProjId
	{
		get
		{
			return this.m_intProjId;
		}
		set
		{
			this.m_intProjId = value;
		}
	}

	public int FolderId
	{
		get
		{
			return this.m_intFolderId;
		}
		set
		{
			this.m_intFolderId = value;
		}
	}

	public int CreateUserId
	{
		get
		{
			return this.m_intCreateUserId;
		}
		set
		{
			this.m_intCreateUserId = value;
		}
	}

	public int UpdateUserId
	{
		get
		{
			return this.m_intUpdateUserId;
		}
		set
		{
			this.m_intUpdateUserId = value;
		}
	}

	public int OriginalId
	{
		get
		{
			return this.m_intOriginalId;
		}
		set
		{
			this.m_intOriginalId = value;
		}
	}

	public int ImportId
	{
		get
		{
			return this.m_intImportId;
		}
		set
		{
			this.m_intImportId = value;
		}
	}

	public int OwnerUserId
	{
		get
		{
			return this.m_intOwnerUserId;
		}
		set
		{
			this.m_intOwnerUserId = value;
		}
	}

	public int AssigneeUserId
	{
		get
		{
			return this.m_intAssigneeUserId;
		}
		set
		{
			this.m_intAssigneeUserId = value;
		}
	}

	public string Title
	{
		get
		{
			return this.m_strTitle;
		}
		set
		{
			this.m_strTitle = value;
		}
	}

	public string IsActive
	{
		get
		{
			return this.m_strIsActive;
		}
		set
		{
			this.m_strIsActive = value;
		}
	}

	public string IsSequential
	{
		get
		{
			return this.m_strIsSequential;
		}
		set
		{
			this.m_strIsSequential = value;
		}
	}

	public string StatusCode
	{
		get
		{
			return this.m_strStatusCode;
		}
		set
		{
			this.m_strStatusCode = value;
		}
	}

	public string PriorityCode
	{
		get
		{
			return this.m_strPriorityCode;
		}
		set
		{
			this.m_strPriorityCode = value;
		}
	}

	public string ExecutionType
	{
		get
		{
			return this.m_strExecutionType;
		}
		set
		{
			this.m_strExecutionType = value;
		}
	}

	public string Description
	{
		get
		{
			return this.m_strDescription;
		}
		set
		{
			this.m_strDescription = value;
		}
	}

	public System.DateTime DateCreated
	{
		get
		{
			return this.m_dteDateCreated;
		}
		set
		{
			this.m_dteDateCreated = value;
		}
	}

	public System.DateTime DateUpdated
	{
		get
		{
			return this.m_dteDateUpdated;
		}
		set
		{
			this.m_dteDateUpdated = value;
		}
	}

	public System.DateTime EstStart
	{
		get
		{
			return this.m_dteEstStart;
		}
		set
		{
			this.m_dteEstStart = value;
		}
	}

	public System.DateTime EstFinish
	{
		get
		{
			return this.m_dteEstFinish;
		}
		set
		{
			this.m_dteEstFinish = value;
		}
	}

	public System.DateTime ActStart
	{
		get
		{
			return this.m_dteActStart;
		}
		set
		{
			this.m_dteActStart = value;
		}
	}

	public System.DateTime ActFinish
	{
		get
		{
			return this.m_dteActFinish;
		}
		set
		{
			this.m_dteActFinish = value;
		}
	}

	public string FolderName
	{
		get
		{
			return this.m_strFolderName;
		}
		set
		{
			this.m_strFolderName = value;
		}
	}

	public string AssignedToName
	{
		get
		{
			return this.m_strAssignedToName;
		}
		set
		{
			this.m_strAssignedToName = value;
		}
	}

	public string UserName
	{
		get
		{
			return this.m_strUserName;
		}
		set
		{
			this.m_strUserName = value;
		}
	}

	public string OwnerName
	{
		get
		{
			return this.m_strOwnerName;
		}
		set
		{
			this.m_strOwnerName = value;
		}
	}

	public int NbrTests
	{
		get
		{
			return this.m_intNbrTests;
		}
		set
		{
			this.m_intNbrTests = value;
		}
	}

	public string LastRunStatus
	{
		get
		{
			return this.m_strLastRunStatus;
		}
		set
		{
			this.m_strLastRunStatus = value;
		}
	}

	public System.DateTime LastRunDate
	{
		get
		{
			return this.m_dteLastRunDate;
		}
		set
		{
			this.m_dteLastRunDate = value;
		}
	}

	public int LastRunByUserId
	{
		get
		{
			return this.m_intLastRunByUserId;
		}
		set
		{
			this.m_intLastRunByUserId = value;
		}
	}

	public string LastRunByUserName
	{
		get
		{
			return this.m_strLastRunByUserName;
		}
		set
		{
			this.m_strLastRunByUserName = value;
		}
	}

	public int NbrTimesRun
	{
		get
		{
			return this.m_intNbrTimesRun;
		}
		set
		{
			this.m_intNbrTimesRun = value;
		}
	}

	public int AvgRunTime
	{
		get
		{
			return this.m_intAvgRunTime;
		}
		set
		{
			this.m_intAvgRunTime = value;
		}
	}

	public string AvgRunTimeFormated
	{
		get
		{
			return this.m_strAvgRunTimeFormated;
		}
		set
		{
			this.m_strAvgRunTimeFormated = value;
		}
	}

	public string NotesDescription
	{
		get
		{
			return this.m_strNotesDescription;
		}
		set
		{
			this.m_strNotesDescription = value;
		}
	}

	public int NbrEscalations
	{
		get
		{
			return this.m_intNbrEscalations;
		}
		set
		{
			this.m_intNbrEscalations = value;
		}
	}

	public System.DateTime DateLastEscalated
	{
		get
		{
			return this.m_dteDateLastEscalated;
		}
		set
		{
			this.m_dteDateLastEscalated = value;
		}
	}

	public int LastEscalationRuleId
	{
		get
		{
			return this.m_intLastEscalationRuleId;
		}
		set
		{
			this.m_intLastEscalationRuleId = value;
		}
	}

	public string LastEscalationRule
	{
		get
		{
			return this.m_strLastEscalationRule;
		}
		set
		{
			this.m_strLastEscalationRule = value;
		}
	}

	public int NbrFilesNotSecured
	{
		get
		{
			return this.m_intNbrFilesNotSecured;
		}
		set
		{
			this.m_intNbrFilesNotSecured = value;
		}
	}

	public int NbrFiles
	{
		get
		{
			return this.m_intNbrFiles;
		}
		set
		{
			this.m_intNbrFiles = value;
		}
	}

	public int NbrNotes
	{
		get
		{
			return this.m_intNbrNotes;
		}
		set
		{
			this.m_intNbrNotes = value;
		}
	}

	public int NbrEvents
	{
		get
		{
			return this.m_intNbrEvents;
		}
		set
		{
			this.m_intNbrEvents = value;
		}
	}

	public int PctComplete
	{
		get
		{
			return this.m_intPctComplete;
		}
		set
		{
			this.m_intPctComplete = value;
		}
	}

	public decimal EstHrs
	{
		get
		{
			return this.m_decEstHrs;
		}
		set
		{
			this.m_decEstHrs = value;
		}
	}

	public decimal ActHrs
	{
		get
		{
			return this.m_decActHrs;
		}
		set
		{
			this.m_decActHrs = value;
		}
	}

	public decimal EstHrsRemaining
	{
		get
		{
			return this.m_decEstHrsRemaining;
		}
		set
		{
			this.m_decEstHrsRemaining = value;
		}
	}

}
}
