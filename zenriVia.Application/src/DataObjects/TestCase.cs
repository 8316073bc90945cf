/*
 * Defines a test case record and a wrapper that edits it. TestCase stores each value in its own
 * private field behind a plain get/set property, with no validation or derived values and no
 * attributes on any member. TestCaseForUpdate holds a reference to one TestCase given at
 * construction and forwards every property to it, so reading or writing through the wrapper reads
 * or writes the same fields the TestCase holder sees; no copy is made. The wrapper exposes the
 * same property set as TestCase, including display names and counts.
 */
using System;

namespace zenriVia.Application.DataObjects
{
	/// <summary>
	/// Derives from Custom; unlike Test, none of its properties carry NotUpdatableField, and it has
	/// an UpdateUserId but no CreateUserId.
	/// </summary>
	public class TestCase : Custom
	{

		#region  Methods 

		/// <summary>
		/// Sets nothing, so ints and decimals start at 0, strings at null and dates at
		/// DateTime.MinValue until assigned.
		/// </summary>
		public TestCase()
		{ 
	    }


	    //
		//Methods for getting the properties.
		//

	    public int TestCaseId
		{
			get { return _TestCaseId; }
	        set { _TestCaseId = value; }
		}

	    public string Title
		{
			get { return _Title; }
	        set { _Title = value; }
		}

	    public string StatusCode
		{
			get { return _StatusCode; }
	        set { _StatusCode = value; }
		}

	    /// <summary>
	    /// FunctSpecId and FunctSpecTitle are stored separately, so changing the id does not
	    /// refresh the title.
	    /// </summary>
	    public int FunctSpecId
		{
			get { return _FunctSpecId; }
	        set { _FunctSpecId = value; }
		}

	    public string Grouping
		{
			get { return _Grouping; }
	        set { _Grouping = value; }
		}

	    public string SubGrouping
		{
			get { return _SubGrouping; }
	        set { _SubGrouping = value; }
		}

	    public string Keywords
		{
			get { return _Keywords; }
	        set { _Keywords = value; }
		}

	    /// <summary>
	    /// Steps and ExpectedResults are each held as one string; no per-step list is kept or
	    /// parsed here.
	    /// </summary>
	    public string Steps
		{
			get { return _Steps; }
	        set { _Steps = value; }
		}

	    public string ExpectedResults
		{
			get { return _ExpectedResults; }
	        set { _ExpectedResults = value; }
		}

	    public int OwnerUserId
		{
			get { return _OwnerUserId; }
	        set { _OwnerUserId = value; }
		}

	    public int AssigneeUserId
		{
			get { return _AssigneeUserId; }
	        set { _AssigneeUserId = value; }
		}

	    public int FolderId
		{
			get { return _FolderId; }
	        set { _FolderId = value; }
		}

	    /// <summary>
	    /// Estimated and actual hours are decimal, so fractional values such as 1.5 are kept
	    /// exactly; none of them is checked for being non-negative.
	    /// </summary>
	    public decimal EstHrs
		{
			get { return _EstHrs; }
	        set { _EstHrs = value; }
		}

	    /// <summary>
	    /// EstStart and EstFinish are not compared, so a finish before the start is stored as
	    /// given; the same holds for ActStart and ActFinish.
	    /// </summary>
	    public DateTime EstStart
		{
			get { return _EstStart; }
	        set { _EstStart = value; }
		}

	    public DateTime EstFinish
		{
			get { return _EstFinish; }
	        set { _EstFinish = value; }
		}

	    /// <summary>
	    /// PctComplete accepts any int; no 0 to 100 range is enforced, so 150 or -5 would be stored
	    /// unchanged.
	    /// </summary>
	    public int PctComplete
		{
			get { return _PctComplete; }
	        set { _PctComplete = value; }
		}

	    public decimal ActHrs
		{
			get { return _ActHrs; }
	        set { _ActHrs = value; }
		}

	    public DateTime ActStart
		{
			get { return _ActStart; }
	        set { _ActStart = value; }
		}

	    public DateTime ActFinish
		{
			get { return _ActFinish; }
	        set { _ActFinish = value; }
		}

	    /// <summary>
	    /// EstHrsRemaining is not computed from EstHrs and ActHrs: with EstHrs 8 and ActHrs 3 it
	    /// still reads whatever was last assigned, not 5.
	    /// </summary>
	    public decimal EstHrsRemaining
		{
			get { return _EstHrsRemaining; }
	        set { _EstHrsRemaining = value; }
		}

	    /// <summary>
	    /// AutomationScriptUNC is kept as plain text with no path format check.
	    /// </summary>
	    public string AutomationScriptUNC
		{
			get { return _AutomationScriptUNC; }
	        set { _AutomationScriptUNC = value; }
		}

	    public string ActualResults
		{
			get { return _ActualResults; }
	        set { _ActualResults = value; }
		}

	    /// <summary>
	    /// AssignedToName, FolderName, FunctSpecTitle, OwnerName and UserName sit beside the ids
	    /// they describe but are never derived from them.
	    /// </summary>
	    public string AssignedToName
		{
			get { return _AssignedToName; }
	        set { _AssignedToName = value; }
		}

	    public DateTime DateCreated
		{
			get { return _DateCreated; }
	        set { _DateCreated = value; }
		}

	    public DateTime DateUpdated
		{
			get { return _DateUpdated; }
	        set { _DateUpdated = value; }
		}

	    public string FolderName
		{
			get { return _FolderName; }
	        set { _FolderName = value; }
		}

	    public string FunctSpecTitle
		{
			get { return _FunctSpecTitle; }
	        set { _FunctSpecTitle = value; }
		}

	    public int ImportId
		{
			get { return _ImportId; }
	        set { _ImportId = value; }
		}

	    /// <summary>
	    /// The Nbr counts are plain values with no link to any collection on this object; they
	    /// change only when assigned.
	    /// </summary>
	    public int NbrEvents
		{
			get { return _NbrEvents; }
	        set { _NbrEvents = value; }
		}

	    public int NbrFiles
		{
			get { return _NbrFiles; }
	        set { _NbrFiles = value; }
		}

	    public int NbrNotes
		{
			get { return _NbrNotes; }
	        set { _NbrNotes = value; }
		}

	    public int NbrTasks
		{
			get { return _NbrTasks; }
	        set { _NbrTasks = value; }
		}

	    public string NotesDescription
		{
			get { return _NotesDescription; }
	        set { _NotesDescription = value; }
		}

	    public int OriginalId
		{
			get { return _OriginalId; }
	        set { _OriginalId = value; }
		}

	    public string OwnerName
		{
			get { return _OwnerName; }
	        set { _OwnerName = value; }
		}

	    public int ProjId
		{
			get { return _ProjId; }
	        set { _ProjId = value; }
		}

	    public int UpdateUserId
		{
			get { return _UpdateUserId; }
	        set { _UpdateUserId = value; }
		}

	    public string UserName
		{
			get { return _UserName; }
	        set { _UserName = value; }
		}


		#region  Member variables 

		private int _TestCaseId;
		private string _Title;
		private string _StatusCode;
		private int _FunctSpecId;
		private string _Grouping;
		private string _SubGrouping;
		private string _Keywords;
		private string _Steps;
		private string _ExpectedResults;
		private int _OwnerUserId;
		private int _AssigneeUserId;
		private int _FolderId;
		private decimal _EstHrs;
		private DateTime _EstStart;
		private DateTime _EstFinish;
		private int _PctComplete;
		private decimal _ActHrs;
		private DateTime _ActStart;
		private DateTime _ActFinish;
		private decimal _EstHrsRemaining;
		private string _AutomationScriptUNC;
		private string _ActualResults;
		private string _AssignedToName;
		private DateTime _DateCreated;
		private DateTime _DateUpdated;
		private string _FolderName;
		private string _FunctSpecTitle;
		private int _ImportId;
		private int _NbrEvents;
		private int _NbrFiles;
		private int _NbrNotes;
		private int _NbrTasks;
		private string _NotesDescription;
		private int _OriginalId;
		private string _OwnerName;
		private int _ProjId;
		private int _UpdateUserId;
		private string _UserName;

		#endregion
		#endregion
	}

	/// <summary>
	/// Wraps one TestCase and forwards every property to it, so the wrapper carries no state of its
	/// own beyond that reference.
	/// </summary>
	public class TestCaseForUpdate
	{

		#region  Methods 

		/// <summary>
		/// The private parameterless constructor keeps code outside this class from building a
		/// wrapper with no TestCase behind it.
		/// </summary>
		private TestCaseForUpdate()
		{
	    }

		/// <summary>
		/// Stores the reference as given with no null check; with null, construction succeeds but
		/// the first property get or set throws NullReferenceException.
		/// </summary>
		public TestCaseForUpdate(TestCase TestCase)
		{
	        this._objTestCase = TestCase;
	    }

	    /// <summary>
	    /// Each getter and setter below goes straight to the wrapped TestCase, so a value set here
	    /// is at once visible through the original object, and a value set there is visible here.
	    /// </summary>
	    public int TestCaseId
		{
			get { return _objTestCase.TestCaseId; }
	        set { _objTestCase.TestCaseId = value; }
		}

	    public string Title
		{
			get { return _objTestCase.Title; }
	        set { _objTestCase.Title = value; }
		}

	    public string StatusCode
		{
			get { return _objTestCase.StatusCode; }
	        set { _objTestCase.StatusCode = value; }
		}

	    public int FunctSpecId
		{
			get { return _objTestCase.FunctSpecId; }
	        set { _objTestCase.FunctSpecId = value; }
		}

	    public string Grouping
		{
			get { return _objTestCase.Grouping; }
	        set { _objTestCase.Grouping = value; }
		}

	    public string SubGrouping
		{
			get { return _objTestCase.SubGrouping; }
	        set { _objTestCase.SubGrouping = value; }
		}

	    public string Keywords
		{
			get { return _objTestCase.Keywords; }
	        set { _objTestCase.Keywords = value; }
		}

	    public string Steps
		{
			get { return _objTestCase.Steps; }
	        set { _objTestCase.Steps = value; }
		}

	    public string ExpectedResults
		{
			get { return _objTestCase.ExpectedResults; }
	        set { _objTestCase.ExpectedResults = value; }
		}

	    public int OwnerUserId
		{
			get { return _objTestCase.OwnerUserId; }
	        set { _objTestCase.OwnerUserId = value; }
		}

	    public int AssigneeUserId
		{
			get { return _objTestCase.AssigneeUserId; }
	        set { _objTestCase.AssigneeUserId = value; }
		}

	    public int FolderId
		{
			get { return _objTestCase.FolderId; }
	        set { _objTestCase.FolderId = value; }
		}

	    public decimal EstHrs
		{
			get { return _objTestCase.EstHrs; }
	        set { _objTestCase.EstHrs = value; }
		}

	    public DateTime EstStart
		{
			get { return _objTestCase.EstStart; }
	        set { _objTestCase.EstStart = value; }
		}

	    public DateTime EstFinish
		{
			get { return _objTestCase.EstFinish; }
	        set { _objTestCase.EstFinish = value; }
		}

	    public int PctComplete
		{
			get { return _objTestCase.PctComplete; }
	        set { _objTestCase.PctComplete = value; }
		}

	    public decimal ActHrs
		{
			get { return _objTestCase.ActHrs; }
	        set { _objTestCase.ActHrs = value; }
		}

	    public DateTime ActStart
		{
			get { return _objTestCase.ActStart; }
	        set { _objTestCase.ActStart = value; }
		}

	    public DateTime ActFinish
		{
			get { return _objTestCase.ActFinish; }
	        set { _objTestCase.ActFinish = value; }
		}

	    public decimal EstHrsRemaining
		{
			get { return _objTestCase.EstHrsRemaining; }
	        set { _objTestCase.EstHrsRemaining = value; }
		}

	    public string AutomationScriptUNC
		{
			get { return _objTestCase.AutomationScriptUNC; }
	        set { _objTestCase.AutomationScriptUNC = value; }
		}

	    public string ActualResults
		{
			get { return _objTestCase.ActualResults; }
	        set { _objTestCase.ActualResults = value; }
		}

	    public string AssignedToName
		{
			get { return _objTestCase.AssignedToName; }
	        set { _objTestCase.AssignedToName = value; }
		}

	    public DateTime DateCreated
		{
			get { return _objTestCase.DateCreated; }
	        set { _objTestCase.DateCreated = value; }
		}

	    public DateTime DateUpdated
		{
			get { return _objTestCase.DateUpdated; }
	        set { _objTestCase.DateUpdated = value; }
		}

	    public string FolderName
		{
			get { return _objTestCase.FolderName; }
	        set { _objTestCase.FolderName = value; }
		}

	    public string FunctSpecTitle
		{
			get { return _objTestCase.FunctSpecTitle; }
	        set { _objTestCase.FunctSpecTitle = value; }
		}

	    public int ImportId
		{
			get { return _objTestCase.ImportId; }
	        set { _objTestCase.ImportId = value; }
		}

	    public int NbrEvents
		{
			get { return _objTestCase.NbrEvents; }
	        set { _objTestCase.NbrEvents = value; }
		}

	    public int NbrFiles
		{
			get { return _objTestCase.NbrFiles; }
	        set { _objTestCase.NbrFiles = value; }
		}

	    public int NbrNotes
		{
			get { return _objTestCase.NbrNotes; }
	        set { _objTestCase.NbrNotes = value; }
		}

	    public int NbrTasks
		{
			get { return _objTestCase.NbrTasks; }
	        set { _objTestCase.NbrTasks = value; }
		}

	    public string NotesDescription
		{
			get { return _objTestCase.NotesDescription; }
	        set { _objTestCase.NotesDescription = value; }
		}

	    public int OriginalId
		{
			get { return _objTestCase.OriginalId; }
	        set { _objTestCase.OriginalId = value; }
		}

	    public string OwnerName
		{
			get { return _objTestCase.OwnerName; }
	        set { _objTestCase.OwnerName = value; }
		}

	    public int ProjId
		{
			get { return _objTestCase.ProjId; }
	        set { _objTestCase.ProjId = value; }
		}

	    public int UpdateUserId
		{
			get { return _objTestCase.UpdateUserId; }
	        set { _objTestCase.UpdateUserId = value; }
		}

	    public string UserName
		{
			get { return _objTestCase.UserName; }
	        set { _objTestCase.UserName = value; }
		}


		#region  Member variables 

	    /// <summary>
	    /// The only field; every property depends on it, and it is assigned only in the public
	    /// constructor.
	    /// </summary>
	    TestCase _objTestCase;
		#endregion
		#endregion
	}
}
