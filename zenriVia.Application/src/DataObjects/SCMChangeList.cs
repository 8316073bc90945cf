/*
 * Holds one source-control change list and the array of its file entries, with each property
 * storing and returning its own field unchanged. The constructor does not create the file array,
 * so it stays null until a caller assigns one.
 */
using System;

namespace zenriVia.Application.DataObjects
{
	public class SCMChangeList
	{
		private int _ChangeListId;
		private int _ProjId;
		private string _Description;
		private DateTime _DateCreated;
		private DateTime _DateUpdated;
		private int _UpdateUserId;
		private SCMChangeListFile[] _SCMChangeListFiles;

		public SCMChangeList()
		{
		}

		public int ChangeListId
		{
			get { return _ChangeListId; }
			set { _ChangeListId = value; }
		}

		public int ProjId
		{
			get { return _ProjId; }
			set { _ProjId = value; }
		}

		public string Description
		{
			get { return _Description; }
			set { _Description = value; }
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

		/// <summary>
		/// Keeps the array reference it is given. Nothing checks that each file's ChangeListId
		/// matches this list's ChangeListId.
		/// </summary>
		public SCMChangeListFile[] SCMChangeListFiles
		{
			get { return _SCMChangeListFiles; }
			set { _SCMChangeListFiles = value; }
		}
	}
}
