using System.Collections.Generic;

namespace lormeTro
{
	/// <summary>Source-control change lists (table SCMChangeLists) of a project.</summary>
	public class SCMChangeLists : ItemObject
	{
		public SCMChangeLists() : base("SCMChangeLists", "scmchangelists", "changelistid")
		{
		}

		/// <summary>Adds a change list of the project (the session's when 0), by the session's user now; returns its ChangeListId.</summary>
		public int Add(object Session, string Description, int ProjId)
		{
			return Insert(Session, new Dictionary<string, object> { { "Description", Description }, { "ProjId", ProjId } });
		}

		/// <summary>Deletes the change list with its files.</summary>
		public new void Delete(object Session, int ChangeListId)
		{
			Db.Execute(SessionValues.AppCode(Session), "DELETE FROM dbo.scmchangelistfiles WHERE changelistid = @p0", ChangeListId);
			base.Delete(Session, ChangeListId);
		}
	}

	/// <summary>The files of change lists (table SCMChangeListFiles); their project is their change list's.</summary>
	public class SCMChangeListFiles : ItemObject
	{
		public SCMChangeListFiles() : base("SCMChangeListFiles", "scmchangelistfiles", "changelistfileid",
			"(SELECT c.projid FROM dbo.scmchangelists c WHERE c.changelistid = t.changelistid) AS ProjId")
		{
		}

		/// <summary>Adds a file (its path, revision, author and comment) to a change list; returns its ChangeListFileId.</summary>
		public int Add(object Session, string Comment, string Revision, string Author, string FilePath, int ChangeListID, int ProjId)
		{
			return Insert(Session, new Dictionary<string, object>
			{
				{ "Comment", Comment }, { "Revision", Revision }, { "Author", Author }, { "FilePath", FilePath }, { "ChangeListId", ChangeListID }
			});
		}

		public new void Delete(object Session, int ChangeListFileId)
		{
			base.Delete(Session, ChangeListFileId);
		}
	}
}
