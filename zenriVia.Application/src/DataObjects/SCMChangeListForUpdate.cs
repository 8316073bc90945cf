/*
 * Wraps an SCMChangeList and forwards the get and set of its scalar properties to it, holding only
 * that reference. The SCMChangeListFiles array has no property here, so file entries must be
 * reached through the wrapped list itself.
 */
using System;

namespace zenriVia.Application.DataObjects
{
	public class SCMChangeListForUpdate
	{
		private SCMChangeList _objSCMChangeList;
		public int ChangeListId
		{
			get
			{
				return _objSCMChangeList.ChangeListId;
			}
			set
			{
				_objSCMChangeList.ChangeListId = value;
			}
		}

		public int ProjId
		{
			get
			{
				return _objSCMChangeList.ProjId;
			}
			set
			{
				_objSCMChangeList.ProjId = value;
			}
		}

		public string Description
		{
			get
			{
				return _objSCMChangeList.Description;
			}
			set
			{
				_objSCMChangeList.Description = value;
			}
		}

		public DateTime DateCreated
		{
			get
			{
				return _objSCMChangeList.DateCreated;
			}
			set
			{
				_objSCMChangeList.DateCreated = value;
			}
		}

		public DateTime DateUpdated
		{
			get
			{
				return _objSCMChangeList.DateUpdated;
			}
			set
			{
				_objSCMChangeList.DateUpdated = value;
			}
		}

		public int UpdateUserId
		{
			get
			{
				return _objSCMChangeList.UpdateUserId;
			}
			set
			{
				_objSCMChangeList.UpdateUserId = value;
			}
		}
		
		private SCMChangeListForUpdate() { }
		/// <summary>
		/// Stores the list without checking for null, so a null argument makes every property throw
		/// on first use.
		/// </summary>
		public SCMChangeListForUpdate(SCMChangeList SCMChangeList)
		{
			_objSCMChangeList = SCMChangeList;
		}
	}
}
