/*
 * Holds one test case's place in a test set: the two ids, its title and status code, a script path
 * string and its position, all as plain get and set properties over private fields.
 */
namespace zenriVia.Application.DataObjects
{
public class TestSetCase
{

	private int _TestSetId;
	private int _TestCaseId;
	private string _Title;
	private string _StatusCode;
	private string _AutomationScriptUNC;
	/// <summary>
	/// Sequence is stored as given; nothing here keeps positions unique or gapless within a set.
	/// </summary>
	private int _Sequence;

	public TestSetCase()
	{
	}
	public int TestSetId
	{
		get
		{
			return this._TestSetId;
		}
		set
		{
			this._TestSetId = value;
		}
	}

	public int TestCaseId
	{
		get
		{
			return this._TestCaseId;
		}
		set
		{
			this._TestCaseId = value;
		}
	}

	public string Title
	{
		get
		{
			return this._Title;
		}
		set
		{
			this._Title = value;
		}
	}

	public string StatusCode
	{
		get
		{
			return this._StatusCode;
		}
		set
		{
			this._StatusCode = value;
		}
	}

	public string AutomationScriptUNC
	{
		get
		{
			return this._AutomationScriptUNC;
		}
		set
		{
			this._AutomationScriptUNC = value;
		}
	}

	public int Sequence
	{
		get
		{
			return this._Sequence;
		}
		set
		{
			this._Sequence = value;
		}
	}

}
}
