/*
 * Wraps a TestConfiguration and forwards thirteen of its properties, ConfigId through ImportId, to
 * the wrapped instance, so writes through the wrapper change that same object. Display names, file
 * and note counts and NotesDescription are not exposed here, so they cannot be read or set through
 * this type.
 */
using System;

namespace zenriVia.Application.DataObjects
{
	public class TestConfigurationForUpdate
	{

		#region  Methods 

		/// <summary>
		/// Private, so code outside this class can only build a wrapper around an existing
		/// TestConfiguration.
		/// </summary>
		private TestConfigurationForUpdate()
		{
	    }

		/// <summary>
		/// Keeps the reference without copying or null-checking it; a null argument makes every
		/// later property access throw NullReferenceException.
		/// </summary>
		public TestConfigurationForUpdate(TestConfiguration TestConfiguration)
		{
	        this._TestConfiguration= TestConfiguration;
	    }

		//
		//Methods for getting the properties.
		//

	    public int ConfigId
		{
			get { return _TestConfiguration.ConfigId; }
	        set { _TestConfiguration.ConfigId = value; }
		}

	    public int ProjId
		{
			get { return _TestConfiguration.ProjId; }
	        set { _TestConfiguration.ProjId = value; }
		}

	    public int FolderId
		{
			get { return _TestConfiguration.FolderId; }
	        set { _TestConfiguration.FolderId = value; }
		}

	    public string ConfigurationName
		{
			get { return _TestConfiguration.ConfigurationName; }
	        set { _TestConfiguration.ConfigurationName = value; }
		}

	    public string Description
		{
			get { return _TestConfiguration.Description; }
	        set { _TestConfiguration.Description = value; }
		}

	    public string IsActive
		{
			get { return _TestConfiguration.IsActive; }
	        set { _TestConfiguration.IsActive = value; }
		}

	    public int CreateUserId
		{
			get { return _TestConfiguration.CreateUserId; }
	        set { _TestConfiguration.CreateUserId = value; }
		}

	    public int UpdateUserId
		{
			get { return _TestConfiguration.UpdateUserId; }
	        set { _TestConfiguration.UpdateUserId = value; }
		}

	    public DateTime DateCreated
		{
			get { return _TestConfiguration.DateCreated; }
	        set { _TestConfiguration.DateCreated = value; }
		}

	    public DateTime DateUpdated
		{
			get { return _TestConfiguration.DateUpdated; }
	        set { _TestConfiguration.DateUpdated = value; }
		}

	    public int OwnerUserId
		{
			get { return _TestConfiguration.OwnerUserId; }
	        set { _TestConfiguration.OwnerUserId = value; }
		}

	    public int OriginalId
		{
			get { return _TestConfiguration.OriginalId; }
	        set { _TestConfiguration.OriginalId = value; }
		}

	    public int ImportId
		{
			get { return _TestConfiguration.ImportId; }
	        set { _TestConfiguration.ImportId = value; }
		}

		#region  Member variables 

		TestConfiguration _TestConfiguration;
		#endregion
		#endregion
	}

}
