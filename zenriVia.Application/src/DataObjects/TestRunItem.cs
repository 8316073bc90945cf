/*
 * Holds one item of a run as a mutable property bag: each property reads or writes its own private
 * field and nothing else. The item links to its run, test set, project and test by integer ids and
 * carries names and formatted times beside them, with no lookup or formatting done here. Unset
 * values keep the language defaults, which are 0, null and DateTime.MinValue.
 */
using System;

namespace zenriVia.Application.DataObjects
{
public class TestRunItem
{

	private int m_intTestRunItemId;
	private int m_intTestSetId;
	private int m_intProjId;
	private int m_intTestRunId;
	private int m_intTestId;
	private string m_strTitle;
	private int m_intVersion;
	/// <summary>
	/// Seq and Version are stored as given; no setter checks that they are positive or unique among
	/// the items of a run.
	/// </summary>
	private int m_intSeq;
	private string m_strStatusCode;
	private System.DateTime m_dteDateStarted;
	private System.DateTime m_dteDateFinished;
	/// <summary>
	/// RunTime, AvgRunTime and their Formated strings are four separate fields; setting a number
	/// never updates its text, so for example RunTime 90 with RunTimeFormated never assigned still
	/// returns null for the text.
	/// </summary>
	private int m_intRunTime;
	private string m_strRunTimeFormated;
	/// <summary>
	/// Kept as a string flag rather than a bool, so any text can be stored here and its meaning
	/// rests on the callers.
	/// </summary>
	private string m_strIsStoppedOnFail;
	private string m_strRunByUserName;
	private string m_strReleaseName;
	private string m_strConfigurationName;
	private string m_strTestSetName;
	private int m_intAvgRunTime;
	private string m_strAvgRunTimeFormated;
	/// <summary>
	/// TestName is a separate field from Title; setting one does not change the other.
	/// </summary>
	private string m_strTestName;
	public TestRunItem()
	{
	}
	public int TestRunItemId
	{
		get
		{
			return this.m_intTestRunItemId;
		}
		set
		{
			this.m_intTestRunItemId = value;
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

	public int Version
	{
		get
		{
			return this.m_intVersion;
		}
		set
		{
			this.m_intVersion = value;
		}
	}

	public int Seq
	{
		get
		{
			return this.m_intSeq;
		}
		set
		{
			this.m_intSeq = value;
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

	public string IsStoppedOnFail
	{
		get
		{
			return this.m_strIsStoppedOnFail;
		}
		set
		{
			this.m_strIsStoppedOnFail = value;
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

	public string TestName
	{
		get
		{
			return this.m_strTestName;
		}
		set
		{
			this.m_strTestName = value;
		}
	}

}
}
