/*
 * Holds one run record as a mutable property bag: each of its 24 public properties reads or writes
 * exactly one private field, with no validation, conversion or cross-field logic. Values left
 * unset keep the language defaults, which are 0 for the int fields, null for the strings and
 * DateTime.MinValue for the dates. TestRunForUpdate wraps an instance of this class and forwards a
 * subset of these properties to it, so edits made through that wrapper land in these same fields.
 */
using System;
using System.ComponentModel;

namespace zenriVia.Application.DataObjects
{
public class TestRun
{

	private int m_intTestRunId;
	private int m_intTestSetId;
	private string m_strTestSetName;
	private int m_intTestConfigId;
	private string m_strConfigurationName;
	private int m_intReleaseId;
	private int m_intProjId;
	private int m_intRunByUserId;
	private string m_strRunByUserName;
	/// <summary>
	/// Flags such as this one, and the status and execution-type codes below, are kept as free
	/// strings; no setter restricts them to a set of values, so the code that writes them and the
	/// code that reads them must agree on the encoding.
	/// </summary>
	private string m_strIsSequential;
	private string m_strStatusCode;
	private string m_strExecutionType;
	private System.DateTime m_dteDateStarted;
	private System.DateTime m_dteDateFinished;
	/// <summary>
	/// The count fields are independent of each other: nothing here keeps NbrPassed, NbrFailed,
	/// NbrBlocked and NbrAwaitingRun summing to NbrTests. For example, setting NbrPassed to 3 on a
	/// run with NbrTests 5 leaves NbrTests at 5 and the other counts unchanged.
	/// </summary>
	private int m_intNbrTests;
	private int m_intNbrPassed;
	private int m_intNbrFailed;
	private int m_intNbrBlocked;
	private int m_intNbrAwaitingRun;
	/// <summary>
	/// RunTime and RunTimeFormated are stored separately; assigning RunTime does not refresh the
	/// formatted text, so both must be set together to stay in step.
	/// </summary>
	private int m_intRunTime;
	private string m_strRunTimeFormated;
	private string m_strReleaseName;
	private int m_intTestId;
	private int m_intHostId;
	public TestRun()
	{
	}
	public int TestRunId
	{
		get
		{
			return this.m_intTestRunId;
		}
		set
		{
			this.m_intTestRunId = value;
		}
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

	public string TestSetName
	{
		get
		{
			return this.m_strTestSetName;
		}
		set
		{
			this.m_strTestSetName = value;
		}
	}

	public int TestConfigId
	{
		get
		{
			return this.m_intTestConfigId;
		}
		set
		{
			this.m_intTestConfigId = value;
		}
	}

	public string ConfigurationName
	{
		get
		{
			return this.m_strConfigurationName;
		}
		set
		{
			this.m_strConfigurationName = value;
		}
	}

	public int ReleaseId
	{
		get
		{
			return this.m_intReleaseId;
		}
		set
		{
			this.m_intReleaseId = value;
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

	public int RunByUserId
	{
		get
		{
			return this.m_intRunByUserId;
		}
		set
		{
			this.m_intRunByUserId = value;
		}
	}

	public string RunByUserName
	{
		get
		{
			return this.m_strRunByUserName;
		}
		set
		{
			this.m_strRunByUserName = value;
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

	public System.DateTime DateStarted
	{
		get
		{
			return this.m_dteDateStarted;
		}
		set
		{
			this.m_dteDateStarted = value;
		}
	}

	public System.DateTime DateFinished
	{
		get
		{
			return this.m_dteDateFinished;
		}
		set
		{
			this.m_dteDateFinished = value;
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

	public int NbrPassed
	{
		get
		{
			return this.m_intNbrPassed;
		}
		set
		{
			this.m_intNbrPassed = value;
		}
	}

	public int NbrFailed
	{
		get
		{
			return this.m_intNbrFailed;
		}
		set
		{
			this.m_intNbrFailed = value;
		}
	}

	public int NbrBlocked
	{
		get
		{
			return this.m_intNbrBlocked;
		}
		set
		{
			this.m_intNbrBlocked = value;
		}
	}

	public int NbrAwaitingRun
	{
		get
		{
			return this.m_intNbrAwaitingRun;
		}
		set
		{
			this.m_intNbrAwaitingRun = value;
		}
	}

	public int RunTime
	{
		get
		{
			return this.m_intRunTime;
		}
		set
		{
			this.m_intRunTime = value;
		}
	}

	public string RunTimeFormated
	{
		get
		{
			return this.m_strRunTimeFormated;
		}
		set
		{
			this.m_strRunTimeFormated = value;
		}
	}

	public string ReleaseName
	{
		get
		{
			return this.m_strReleaseName;
		}
		set
		{
			this.m_strReleaseName = value;
		}
	}

	/// <summary>
	/// DefaultValue is metadata only and does not initialise the field; TestId already starts at 0
	/// because it is an int, and the attribute matters only to components that inspect it.
	/// </summary>
	[DefaultValue(0)]
	public int TestId
	{
		get
		{
			return this.m_intTestId;
		}
		set
		{
			this.m_intTestId = value;
		}
	}

	[DefaultValue(0)]
	public int HostId
	{
		get
		{
			return this.m_intHostId;
		}
		set
		{
			this.m_intHostId = value;
		}
	}

}
}
