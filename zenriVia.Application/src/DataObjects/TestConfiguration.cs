/*
 * Holds one test configuration as plain get/set properties over private fields, with no
 * validation, attributes or derived values. TestConfigurationForUpdate wraps an instance and
 * forwards a subset of these properties to it, leaving out the display and count fields such as
 * OwnerName, FolderName and NbrFiles.
 */
using System;

namespace zenriVia.Application.DataObjects
{
    /// <summary>
    /// Derives from Custom; the members declared here only store and return values.
    /// </summary>
    public class TestConfiguration : Custom
    {
		public TestConfiguration()
		{
	    }

		public int ConfigId
		{
			get { return m_intConfigId; }
	        set { m_intConfigId = value; }
		}

	    public int ProjId
		{
			get { return m_intProjId; }
	        set { m_intProjId = value; }
		}

	    public int FolderId
		{
			get { return m_intFolderId; }
	        set { m_intFolderId = value; }
		}

	    public string ConfigurationName
		{
			get { return m_strConfigurationName; }
	        set { m_strConfigurationName = value; }
		}

	    public string Description
		{
			get { return m_strDescription; }
	        set { m_strDescription = value; }
		}

	    /// <summary>
	    /// IsActive is text, not a bool, and its value is returned exactly as set.
	    /// </summary>
	    public string IsActive
		{
			get { return m_strIsActive; }
	        set { m_strIsActive = value; }
		}

	    public int CreateUserId
		{
			get { return m_intCreateUserId; }
	        set { m_intCreateUserId = value; }
		}

	    public int UpdateUserId
		{
			get { return m_intUpdateUserId; }
	        set { m_intUpdateUserId = value; }
		}

	    /// <summary>
	    /// DateCreated and DateUpdated are not stamped automatically; unset, they read
	    /// DateTime.MinValue.
	    /// </summary>
	    public DateTime DateCreated
		{
			get { return m_dteDateCreated; }
	        set { m_dteDateCreated = value; }
		}

	    public DateTime DateUpdated
		{
			get { return m_dteDateUpdated; }
	        set { m_dteDateUpdated = value; }
		}

	    public int OwnerUserId
		{
			get { return m_intOwnerUserId; }
	        set { m_intOwnerUserId = value; }
		}

	    public int OriginalId
		{
			get { return m_intOriginalId; }
	        set { m_intOriginalId = value; }
		}

	    public int ImportId
		{
			get { return m_intImportId; }
	        set { m_intImportId = value; }
		}

	    /// <summary>
	    /// OwnerName, FolderName and UserName are kept separate from OwnerUserId and FolderId and
	    /// are not refreshed when those ids change.
	    /// </summary>
	    public string OwnerName
		{
			get { return m_strOwnerName; }
	        set { m_strOwnerName = value; }
		}

	    /// <summary>
	    /// NbrFilesNotSecured and NbrFiles are independent, and nothing keeps the first at or below
	    /// the second.
	    /// </summary>
	    public int NbrFilesNotSecured
		{
			get { return m_intNbrFilesNotSecured; }
	        set { m_intNbrFilesNotSecured = value; }
		}

	    public string FolderName
		{
			get { return m_strFolderName; }
	        set { m_strFolderName = value; }
		}

	    public string UserName
		{
			get { return m_strUserName; }
	        set { m_strUserName = value; }
		}

	    public int NbrFiles
		{
			get { return m_intNbrFiles; }
	        set { m_intNbrFiles = value; }
		}

	    public int NbrNotes
		{
			get { return m_intNbrNotes; }
	        set { m_intNbrNotes = value; }
		}

	    public string NotesDescription
		{
			get { return m_strNotesDescription; }
	        set { m_strNotesDescription = value; }
		}


	    private int m_intConfigId;
	
	    private int m_intProjId;
	
	    private int m_intFolderId;
	
	    private string m_strConfigurationName;
	
	    private string m_strDescription;
	
	    private string m_strIsActive;
	
	    private int m_intCreateUserId;
	
	    private int m_intUpdateUserId;
	
	    private DateTime m_dteDateCreated;
	
	    private DateTime m_dteDateUpdated;
	
	    private int m_intOwnerUserId;
	
	    private int m_intOriginalId;
	
	    private int m_intImportId;
	
	    private string m_strOwnerName;
	
	    private int m_intNbrFilesNotSecured;
	
	    private string m_strFolderName;
	
	    private string m_strUserName;
	
	    private int m_intNbrFiles;
	
	    private int m_intNbrNotes;
	
	    private string m_strNotesDescription;
	}
}
