/*
 * Holds the outcome of one step within a run item: the step text, the expected and actual result
 * and a status code, keyed by its own id and linked by TestRunItemId and TestStepId. Each property
 * reads or writes one private field with no checks, so consistency between these ids is left to
 * the code that fills the object.
 */
namespace zenriVia.Application.DataObjects
{
public class TestRunResult
{

	private int m_intTestRunResultId;
	private int m_intTestRunItemId;
	private int m_intSeq;
	/// <summary>
	/// A string flag rather than a bool, so no setter limits what it holds.
	/// </summary>
	private string m_strIsStoppedOnFail;
	private string m_strStatusCode;
	private string m_strStep;
	private string m_strExpectedResult;
	private string m_strActualResult;
	private int m_intTestStepId;
	private int m_intProjId;
	public TestRunResult()
	{
	}
	public int TestRunResultId
	{
		get
		{
			return this.m_intTestRunResultId;
		}
		set
		{
			this.m_intTestRunResultId = value;
		}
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

	public string Step
	{
		get
		{
			return this.m_strStep;
		}
		set
		{
			this.m_strStep = value;
		}
	}

	public string ExpectedResult
	{
		get
		{
			return this.m_strExpectedResult;
		}
		set
		{
			this.m_strExpectedResult = value;
		}
	}

	public string ActualResult
	{
		get
		{
			return this.m_strActualResult;
		}
		set
		{
			this.m_strActualResult = value;
		}
	}

	public int TestStepId
	{
		get
		{
			return this.m_intTestStepId;
		}
		set
		{
			this.m_intTestStepId = value;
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

}
}
