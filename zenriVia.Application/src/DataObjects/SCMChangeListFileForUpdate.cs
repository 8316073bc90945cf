/*
 * Wraps an SCMChangeListFile and forwards each property's get and set straight to it, storing
 * nothing but that one reference. It exposes the same nine properties as the wrapped type. Because
 * the parameterless constructor is private, callers build it with the public constructor that
 * takes the file.
 */
using System;

namespace zenriVia.Application.DataObjects
{
	public class SCMChangeListFileForUpdate
	{
		private SCMChangeListFile _objSCMChangeListFile;
		public int ChangeListFileId
		{
			get
			{
				return _objSCMChangeListFile.ChangeListFileId;
			}
			set
			{
				_objSCMChangeListFile.ChangeListFileId = value;
			}
		}

		public int ChangeListId
		{
			get
			{
				return _objSCMChangeListFile.ChangeListId;
			}
			set
			{
				_objSCMChangeListFile.ChangeListId = value;
			}
		}

		public string Comment
		{
			get
			{
				return _objSCMChangeListFile.Comment;
			}
			set
			{
				_objSCMChangeListFile.Comment = value;
			}
		}
		
		public string Author
		{
			get
			{
				return _objSCMChangeListFile.Author;
			}
			set
			{
				_objSCMChangeListFile.Author = value;
			}
		}

		public string Revision
		{
			get
			{
				return _objSCMChangeListFile.Revision;
			}
			set
			{
				_objSCMChangeListFile.Revision = value;
			}
		}

		public string FilePath
		{
			get
			{
				return _objSCMChangeListFile.FilePath;
			}
			set
			{
				_objSCMChangeListFile.FilePath = value;
			}
		}

		public DateTime DateCreated
		{
			get
			{
				return _objSCMChangeListFile.DateCreated;
			}
			set
			{
				_objSCMChangeListFile.DateCreated = value;
			}
		}

		public DateTime DateUpdated
		{
			get
			{
				return _objSCMChangeListFile.DateUpdated;
			}
			set
			{
				_objSCMChangeListFile.DateUpdated = value;
			}
		}

		public int UpdateUserId
		{
			get
			{
				return _objSCMChangeListFile.UpdateUserId;
			}
			set
			{
				_objSCMChangeListFile.UpdateUserId = value;
			}
		}
		
		private SCMChangeListFileForUpdate() { }
		/// <summary>
		/// The argument is stored without a null check. If null is passed, each later property
		/// access throws NullReferenceException.
		/// </summary>
		public SCMChangeListFileForUpdate(SCMChangeListFile SCMChangeListFile)
		{
			_objSCMChangeListFile = SCMChangeListFile;
		}
	}
}
