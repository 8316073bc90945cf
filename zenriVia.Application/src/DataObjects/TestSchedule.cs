/*
 * Holds one schedule entry that ties a test set to a host over a date window, using plain get and
 * set properties over underscore-named fields and no behaviour of its own. Titles for the set and
 * host are stored alongside their ids. Unset dates hold DateTime.MinValue, ints 0 and strings
 * null.
 */
using System;

namespace zenriVia.Application.DataObjects
{
public class TestSchedule
{

	private int _TestScheduleId;
	private int _TestSetId;
	private int _TestHostId;
	private System.DateTime _DateLastExecuted;
	/// <summary>
	/// No setter checks that DateBegin precedes DateEnd, so a window whose DateEnd is earlier than
	/// its DateBegin is stored as given.
	/// </summary>
	private System.DateTime _DateBegin;
	private System.DateTime _DateEnd;
	/// <summary>
	/// TimeRun and DaysRun are kept as raw strings; nothing here parses them, so their format is
	/// fixed only by the code that writes and reads them.
	/// </summary>
	private string _TimeRun;
	private string _DaysRun;
	private string _TestSetTitle;
	private string _HostTitle;
	private int _ProjId;
	private System.DateTime _DateUpdated;
	private int _UpdateUserId;

	public TestSchedule()
	{
	}
	public int TestScheduleId
	{
		get
		{
			return this._TestScheduleId;
		}
		set
		{
			this._TestScheduleId = value;
		}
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

	public int TestHostId
	{
		get
		{
			return this._TestHostId;
		}
		set
		{
			this._TestHostId = value;
		}
	}

	public System.DateTime DateLastExecuted
	{
		get
		{
			return this._DateLastExecuted;
		}
		set
		{
			this._DateLastExecuted = value;
		}
	}

	public System.DateTime DateBegin
	{
		get
		{
			return this._DateBegin;
		}
		set
		{
			this._DateBegin = value;
		}
	}

	public System.DateTime DateEnd
	{
		get
		{
			return this._DateEnd;
		}
		set
		{
			this._DateEnd = value;
		}
	}

	public string TimeRun
	{
		get
		{
			return this._TimeRun;
		}
		set
		{
			this._TimeRun = value;
		}
	}

	public string DaysRun
	{
		get
		{
			return this._DaysRun;
		}
		set
		{
			this._DaysRun = value;
		}
	}

	public string TestSetTitle
	{
		get
		{
			return this._TestSetTitle;
		}
		set
		{
			this._TestSetTitle = value;
		}
	}

	public string HostTitle
	{
		get
		{
			return this._HostTitle;
		}
		set
		{
			this._HostTitle = value;
		}
	}

	public int ProjId
	{
		get
		{
			return this._ProjId;
		}
		set
		{
			this._ProjId = value;
		}
	}

	public System.DateTime DateUpdated
	{
		get
		{
			return this._DateUpdated;
		}
		set
		{
			this._DateUpdated = value;
		}
	}

	public int UpdateUserId
	{
		get
		{
			return this._UpdateUserId;
		}
		set
		{
			this._UpdateUserId = value;
		}
	}

}
}
