/*
 * Wraps a Test and forwards twenty of its properties, TestId through ScriptSourceId, to that
 * instance, so every write lands on the wrapped object. Display names, run statistics, escalation
 * data and file or note counts on Test are not exposed. Several forwarded properties, such as
 * TestId, ProjId and DateCreated, are marked NotUpdatableField on Test, yet this wrapper still
 * offers setters for them.
 */
using System;

namespace zenriVia.Application.DataObjects
{
	public class TestForUpdate
	{

		#region  Methods

        /// <summary>
        /// Private, so code outside this class can only build a wrapper around an existing Test.
        /// </summary>
        private TestForUpdate()
		{
	    }

		/// <summary>
		/// Stores the reference as given without a null check; with null, every later property
		/// access throws NullReferenceException.
		/// </summary>
		public TestForUpdate(Test Test)
		{
	        this._Test = Test;
	    }

		//
		//Methods for getting the properties.
		//

	    public int TestId
		{
			get { return _Test.TestId; }
	        set { _Test.TestId = value; }
		}

	    public int Version
		{
			get { return _Test.Version; }
	        set { _Test.Version = value; }
		}

	    public int ProjId
		{
			get { return _Test.ProjId; }
	        set { _Test.ProjId = value; }
		}

	    public int FolderId
		{
			get { return _Test.FolderId; }
	        set { _Test.FolderId = value; }
		}

	    public string Title
		{
			get { return _Test.Title; }
	        set { _Test.Title = value; }
		}

	    public string IsActive
		{
			get { return _Test.IsActive; }
	        set { _Test.IsActive = value; }
		}

	    public string StatusCode
		{
			get { return _Test.StatusCode; }
	        set { _Test.StatusCode = value; }
		}

	    public string ExecutionType
		{
			get { return _Test.ExecutionType; }
	        set { _Test.ExecutionType = value; }
		}

	    public string TestType
		{
			get { return _Test.TestType; }
	        set { _Test.TestType = value; }
		}

	    public string Priority
		{
			get { return _Test.Priority; }
	        set { _Test.Priority = value; }
		}

	    public string Description
		{
			get { return _Test.Description; }
	        set { _Test.Description = value; }
		}

	    public DateTime DateCreated
		{
			get { return _Test.DateCreated; }
	        set { _Test.DateCreated = value; }
		}

	    public DateTime DateUpdated
		{
			get { return _Test.DateUpdated; }
	        set { _Test.DateUpdated = value; }
		}

	    public int CreateUserId
		{
			get { return _Test.CreateUserId; }
	        set { _Test.CreateUserId = value; }
		}

	    public int UpdateUserId
		{
			get { return _Test.UpdateUserId; }
	        set { _Test.UpdateUserId = value; }
		}

	    public int AssigneeUserId
		{
			get { return _Test.AssigneeUserId; }
	        set { _Test.AssigneeUserId = value; }
		}

	    public int OwnerUserId
		{
			get { return _Test.OwnerUserId; }
	        set { _Test.OwnerUserId = value; }
		}

	    public int OriginalId
		{
			get { return _Test.OriginalId; }
	        set { _Test.OriginalId = value; }
		}

	    public int ImportId
		{
			get { return _Test.ImportId; }
	        set { _Test.ImportId = value; }
		}

	    public int ScriptSourceId
		{
			get { return _Test.ScriptSourceId; }
	        set { _Test.ScriptSourceId = value; }
		}

		#region  Member variables 

		/// <summary>
		/// The only field; every property depends on it, and it is assigned only in the public
		/// constructor.
		/// </summary>
		Test _Test;
		#endregion
		#endregion
	}

}
