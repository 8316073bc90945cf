/*
 * Exposes a subset of TestSet's properties through a wrapper that holds a reference to the TestSet
 * passed to its public constructor. Every getter and setter forwards straight to that instance, so
 * values set here appear on the wrapped TestSet at once and nothing is copied. Only the record,
 * project, folder, user, original and import ids are forwarded, along with the title, flags,
 * codes, description, the created, updated, estimated and actual dates, PctComplete and the hour
 * fields. Folder and user names, run and escalation summaries and file, note and event counts, as
 * well as anything inherited from Custom, stay reachable only on the TestSet itself.
 */
using System;
using System.ComponentModel;

namespace zenriVia.Application.DataObjects
{
public class TestSetForUpdate
{
	/// <summary>
	/// Assigned only by the public constructor; a null TestSet there makes every later property
	/// access throw NullReferenceException.
	/// </summary>
	private TestSet _TestSet;
	public int TestSetId
	{
		get
		{
			return _TestSet.TestSetId;
		}
		set
		{
			_TestSet.TestSetId = value;
		}
	}
	public int ProjId
	{
		get
		{
			return _TestSet.ProjId;
		}
		set
		{
			_TestSet.ProjId = value;
		}
	}
	public int FolderId
	{
		get
		{
			return _TestSet.FolderId;
		}
		set
		{
			_TestSet.FolderId = value;
		}
	}
	public int CreateUserId
	{
		get
		{
			return _TestSet.CreateUserId;
		}
		set
		{
			_TestSet.CreateUserId = value;
		}
	}
	public int UpdateUserId
	{
		get
		{
			return _TestSet.UpdateUserId;
		}
		set
		{
			_TestSet.UpdateUserId = value;
		}
	}
	public int OriginalId
	{
		get
		{
			return _TestSet.OriginalId;
		}
		set
		{
			_TestSet.OriginalId = value;
		}
	}
	public int ImportId
	{
		get
		{
			return _TestSet.ImportId;
		}
		set
		{
			_TestSet.ImportId = value;
		}
	}
	public int OwnerUserId
	{
		get
		{
			return _TestSet.OwnerUserId;
		}
		set
		{
			_TestSet.OwnerUserId = value;
		}
	}
	public int AssigneeUserId
	{
		get
		{
			return _TestSet.AssigneeUserId;
		}
		set
		{
			_TestSet.AssigneeUserId = value;
		}
	}
	public string Title
	{
		get
		{
			return _TestSet.Title;
		}
		set
		{
			_TestSet.Title = value;
		}
	}
	public string IsActive
	{
		get
		{
			return _TestSet.IsActive;
		}
		set
		{
			_TestSet.IsActive = value;
		}
	}
	public string IsSequential
	{
		get
		{
			return _TestSet.IsSequential;
		}
		set
		{
			_TestSet.IsSequential = value;
		}
	}
	public string StatusCode
	{
		get
		{
			return _TestSet.StatusCode;
		}
		set
		{
			_TestSet.StatusCode = value;
		}
	}
	public string PriorityCode
	{
		get
		{
			return _TestSet.PriorityCode;
		}
		set
		{
			_TestSet.PriorityCode = value;
		}
	}
	public string ExecutionType
	{
		get
		{
			return _TestSet.ExecutionType;
		}
		set
		{
			_TestSet.ExecutionType = value;
		}
	}
	public string Description
	{
		get
		{
			return _TestSet.Description;
		}
		set
		{
			_TestSet.Description = value;
		}
	}
	public System.DateTime DateCreated
	{
		get
		{
			return _TestSet.DateCreated;
		}
		set
		{
			_TestSet.DateCreated = value;
		}
	}
	public System.DateTime DateUpdated
	{
		get
		{
			return _TestSet.DateUpdated;
		}
		set
		{
			_TestSet.DateUpdated = value;
		}
	}
	public System.DateTime EstStart
	{
		get
		{
			return _TestSet.EstStart;
		}
		set
		{
			_TestSet.EstStart = value;
		}
	}
	public System.DateTime EstFinish
	{
		get
		{
			return _TestSet.EstFinish;
		}
		set
		{
			_TestSet.EstFinish = value;
		}
	}
	public System.DateTime ActStart
	{
		get
		{
			return _TestSet.ActStart;
		}
		set
		{
			_TestSet.ActStart = value;
		}
	}
	public System.DateTime ActFinish
	{
		get
		{
			return _TestSet.ActFinish;
		}
		set
		{
			_TestSet.ActFinish = value;
		}
	}
	/// <summary>
	/// No range check is added here either; the value goes straight to TestSet.PctComplete.
	/// </summary>
	public int PctComplete
	{
		get
		{
			return _TestSet.PctComplete;
		}
		set
		{
			_TestSet.PctComplete = value;
		}
	}
	public decimal EstHrs
	{
		get
		{
			return _TestSet.EstHrs;
		}
		set
		{
			_TestSet.EstHrs = value;
		}
	}
	public decimal ActHrs
	{
		get
		{
			return _TestSet.ActHrs;
		}
		set
		{
			_TestSet.ActHrs = value;
		}
	}
	/// <summary>
	/// Forwarded like the others with no recalculation, so writing EstHrs or ActHrs here leaves
	/// EstHrsRemaining unchanged on the wrapped TestSet.
	/// </summary>
	public decimal EstHrsRemaining
	{
		get
		{
			return _TestSet.EstHrsRemaining;
		}
		set
		{
			_TestSet.EstHrsRemaining = value;
		}
	}

	/// <summary>
	/// Private, so outside code must supply a TestSet; a wrapper built through this constructor
	/// would have a null _TestSet.
	/// </summary>
	private TestSetForUpdate()
	{
	}
	public TestSetForUpdate(TestSet TestSet)
	{
		_TestSet = TestSet;
	}

}
}
