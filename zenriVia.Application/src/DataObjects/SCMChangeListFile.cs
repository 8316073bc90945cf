/*
 * Holds one file entry of a change list as plain fields. ChangeListId is the only link back to its
 * list, and nothing here checks it. Revision is kept as a string, so any text is accepted.
 */
using System;

namespace zenriVia.Application.DataObjects
{
	public class SCMChangeListFile
	{
		private int _ChangeListFileId;
		private int _ChangeListId;
		private string _Comment;
		private string _Revision;
		private string _Author;
		private string _FilePath;
		private DateTime _DateCreated;
		private DateTime _DateUpdated;
		private int _UpdateUserId;

		/// <summary>
		/// Sets nothing, so ints start at 0, strings at null and both dates at DateTime.MinValue
		/// until assigned.
		/// </summary>
		public SCMChangeListFile()
		{
		}

		public int ChangeListFileId
		{
			get { return _ChangeListFileId; }
			set { _ChangeListFileId = value; }
		}

		public int ChangeListId
		{
			get { return _ChangeListId; }
			set { _ChangeListId = value; }
		}
		
		public string Comment
		{
			get { return _Comment; }
			set { _Comment = value; }
		}
		
		public string Author
		{
			get { return _Author; }
			set { _Author = value; }
		}

		public string Revision
		{
			get { return _Revision; }
			set { _Revision = value; }
		}

		public string FilePath
		{
			get { return _FilePath; }
			set { _FilePath = value; }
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

		public int UpdateUserId
		{
			get { return _UpdateUserId; }
			set { _UpdateUserId = value; }
		}
	}
}
