/*
 * Exposes 17 of TestRun's properties through a wrapper that holds a reference to the TestRun
 * supplied at construction. Every getter and setter forwards straight to that instance, so a value
 * set here is at once visible on the wrapped TestRun and the reverse; nothing is copied or
 * buffered. TestSetName, ConfigurationName, RunByUserName, ReleaseName, RunTimeFormated, TestId
 * and HostId are not forwarded, so code that holds only the wrapper cannot read or change them.
 */
using System;

namespace zenriVia.Application.DataObjects
{
public class TestRunForUpdate
{
	/// <summary>
	/// Set once by the public constructor; if that constructor is given null, the first property
	/// access throws NullReferenceException.
	/// </summary>
	private TestRun _TestRun;
	public int TestRunId
	{
		get
		{
			return _TestRun.TestRunId;
		}
		set
		{
			_TestRun.TestRunId = value;
		}
	}
	public int TestSetId
	{
		get
		{
			return _TestRun.TestSetId;
		}
		set
		{
			_TestRun.TestSetId = value;
		}
	}
	public int TestConfigId
	{
		get
		{
			return _TestRun.TestConfigId;
		}
		set
		{
			_TestRun.TestConfigId = value;
		}
	}
	public int ReleaseId
	{
		get
		{
			return _TestRun.ReleaseId;
		}
		set
		{
			_TestRun.ReleaseId = value;
		}
	}
	public int ProjId
	{
		get
		{
			return _TestRun.ProjId;
		}
		set
		{
			_TestRun.ProjId = value;
		}
	}
	public int RunByUserId
	{
		get
		{
			return _TestRun.RunByUserId;
		}
		set
		{
			_TestRun.RunByUserId = value;
		}
	}
	public string IsSequential
	{
		get
		{
			return _TestRun.IsSequential;
		}
		set
		{
			_TestRun.IsSequential = value;
		}
	}
	public string StatusCode
	{
		get
		{
			return _TestRun.StatusCode;
		}
		set
		{
			_TestRun.StatusCode = value;
		}
	}
	public string ExecutionType
	{
		get
		{
			return _TestRun.ExecutionType;
		}
		set
		{
			_TestRun.ExecutionType = value;
		}
	}
	public System.DateTime DateStarted
	{
		get
		{
			return _TestRun.DateStarted;
		}
		set
		{
			_TestRun.DateStarted = value;
		}
	}
	public System.DateTime DateFinished
	{
		get
		{
			return _TestRun.DateFinished;
		}
		set
		{
			_TestRun.DateFinished = value;
		}
	}
	public int NbrTests
	{
		get
		{
			return _TestRun.NbrTests;
		}
		set
		{
			_TestRun.NbrTests = value;
		}
	}
	public int NbrPassed
	{
		get
		{
			return _TestRun.NbrPassed;
		}
		set
		{
			_TestRun.NbrPassed = value;
		}
	}
	public int NbrFailed
	{
		get
		{
			return _TestRun.NbrFailed;
		}
		set
		{
			_TestRun.NbrFailed = value;
		}
	}
	public int NbrBlocked
	{
		get
		{
			return _TestRun.NbrBlocked;
		}
		set
		{
			_TestRun.NbrBlocked = value;
		}
	}
	public int NbrAwaitingRun
	{
		get
		{
			return _TestRun.NbrAwaitingRun;
		}
		set
		{
			_TestRun.NbrAwaitingRun = value;
		}
	}
	public int RunTime
	{
		get
		{
			return _TestRun.RunTime;
		}
		set
		{
			_TestRun.RunTime = value;
		}
	}

	/// <summary>
	/// Private, so outside code cannot create a wrapper without a TestRun; a wrapper built through
	/// this constructor would keep _TestRun null.
	/// </summary>
	private TestRunForUpdate()
	{
	}

	public TestRunForUpdate(TestRun TestRun)
	{
		_TestRun = TestRun;
	}

}
}
