/*
 * Gives each item table a data-access class on the shared ItemObject base. Each constructor passes
 * a name, the table, the key column and a select list of derived columns. ItemNames builds those
 * columns as correlated subqueries on the current row, aliased t. An Add collects column values
 * into a dictionary for Insert, then hands the new id to Notes.AddRecent, so the insert has to
 * come first. The recent note is stored under the same entity code that the NbrNotes count filters
 * on, so it is counted there.
 */
using System;
using System.Collections.Generic;
using ADODB;

namespace lormeTro
{
	internal static class ItemNames
	{
		/// <summary>
		/// Joins first and last name with one space. COALESCE turns a missing part into an empty
		/// string and btrim drops the spare space, so firstname 'A' with no lastname gives 'A'.
		/// When no person has that userid, the column is NULL. Both arguments become SQL text, so
		/// they are column and alias names.
		/// </summary>
		public static string Person(string column, string name)
		{
			return string.Format("(SELECT btrim(COALESCE(p.firstname, '') || ' ' || COALESCE(p.lastname, '')) FROM dbo.persons p WHERE p.userid = t.{0}) AS {1}", column, name);
		}

		/// <summary>
		/// Counts child rows tied to this row by fkid and entity code. The format order is not the
		/// argument order: Count("notes", "Bugs", "bugid", "NbrNotes") yields WHERE n.fkid =
		/// t.bugid AND n.entitycode = 'Bugs') AS NbrNotes. The count is 0 when no row matches.
		/// </summary>
		public static string Count(string table, string entityCode, string key, string name)
		{
			return string.Format("(SELECT count(*) FROM dbo.{0} n WHERE n.fkid = t.{2} AND n.entitycode = '{1}') AS {3}", table, entityCode, key, name);
		}

		/// <summary>
		/// Turns DBNull.Value into null and returns anything else unchanged, so optional dates
		/// reach Insert as null.
		/// </summary>
		public static object Date(object value)
		{
			return value == null || value == DBNull.Value ? null : value;
		}
	}

	/// <summary>Defects (table Bugs).</summary>
	public class Bugs : ItemObject
	{
		/// <summary>
		/// PctComplete is cast to integer in SQL. OpenedByEmail is read straight from the creator's
		/// person row rather than built through ItemNames.
		/// </summary>
		public Bugs() : base("Bugs", "bugs", "bugid", "t.projectid AS ProjId, t.createuserid AS OpenedBy, t.pctcomplete::integer AS PctComplete, " + ItemNames.Person("assigneeuserid", "AssignedToName") + ", " +
			ItemNames.Person("createuserid", "OpenedByName") + ", " + ItemNames.Person("owneruserid", "OwnerName") + ", " + ItemNames.Person("closedby", "ClosedByName") + ", " +
			ItemNames.Person("resolvedby", "ResolvedByName") + ", " + ItemNames.Person("updateuserid", "UserName") + ", " +
			"(SELECT e.email FROM dbo.persons e WHERE e.userid = t.createuserid) AS OpenedByEmail, " +
			ItemNames.Count("notes", "Bugs", "bugid", "NbrNotes") + ", " + ItemNames.Count("attachments", "Bugs", "bugid", "NbrFiles"))
		{
		}

		public Recordset GetForUpdate(object Session, int BugId)
		{
			return ForUpdate(Session, BugId);
		}

		/// <summary>Adds a defect of the session's project, opened by the session's user now; returns its BugId.</summary>
		public int Add(object Session, string Title, string SeverityCode, string PriorityCode, string SoftwareVersionCode, string HowFoundCode, string ModuleCode,
			string FunctionalAreaCode, string IssueCode, int AssignedTo, string Description, string StepsToRepro, string ExpectedResults, int FolderId,
			string ResolutionCode, string Resolution, int OriginalID, int OwnerUserId, string TypeCode, string OriginCode, string StatusCode, int TestCaseId,
			string RecentNote, object Customs, decimal EstHrs, object EstStart, object EstFinish, int PctComplete, decimal ActHrs, object ActStart, object ActFinish,
			decimal EstHrsRemaining, string ActualResults, bool ValidateCustomFields)
		{
			// DateOpened is the local time of the call, and the four dates pass through
			// ItemNames.Date before they are stored.
			var id = Insert(Session, new Dictionary<string, object>
			{
				{ "Title", Title }, { "SeverityCode", SeverityCode }, { "PriorityCode", PriorityCode }, { "SoftwareVersionCode", SoftwareVersionCode },
				{ "HowFoundCode", HowFoundCode }, { "ModuleCode", ModuleCode }, { "FunctionalAreaCode", FunctionalAreaCode }, { "IssueCode", IssueCode },
				{ "AssigneeUserId", AssignedTo }, { "Description", Description }, { "StepsToRepro", StepsToRepro }, { "ExpectedResults", ExpectedResults },
				{ "FolderId", FolderId }, { "ResolutionCode", ResolutionCode }, { "Resolution", Resolution }, { "OriginalId", OriginalID },
				{ "OwnerUserId", OwnerUserId }, { "TypeCode", TypeCode }, { "OriginCode", OriginCode }, { "StatusCode", StatusCode }, { "TestCaseId", TestCaseId },
				{ "EstHrs", EstHrs }, { "EstStart", ItemNames.Date(EstStart) }, { "EstFinish", ItemNames.Date(EstFinish) }, { "PctComplete", PctComplete },
				{ "ActHrs", ActHrs }, { "ActStart", ItemNames.Date(ActStart) }, { "ActFinish", ItemNames.Date(ActFinish) }, { "EstHrsRemaining", EstHrsRemaining },
				{ "ActualResults", ActualResults }, { "DateOpened", DateTime.Now }
			});
			// Runs after Insert because the note needs the new id; a null or empty RecentNote
			// writes nothing.
			Notes.AddRecent(Session, "Bugs", id, RecentNote);
			return id;
		}
	}

	public class Notes : ItemObject
	{
		public Notes() : base("Notes", "notes", "notesid", "t.projectid AS ProjId, " + ItemNames.Person("updateuserid", "UserName"))
		{
		}

		/// <summary>
		/// Limits notes to the session's project through ProjId, the alias the constructor gives
		/// t.projectid, so the two names must stay in step.
		/// </summary>
		protected override string Restriction(object session)
		{
			return "ProjId = " + SessionValues.Int(session, "ProjId");
		}

		public Recordset GetForUpdate(object Session, int NotesId)
		{
			return ForUpdate(Session, NotesId);
		}

		/// <summary>Adds a note of the type to an item of the session's project, after its other notes; returns its NotesId.</summary>
		public int Add(object Session, int FKId, string EntityCode, string NotesTypeCode, string Description, object OriginalId)
		{
			// Finds the next sequence number among the notes of the same item: existing seq 1 and
			// 2 give 3, and COALESCE makes the first note 1. EntityCode and FKId go in as the
			// parameters @p0 and @p1.
			var seq = Db.Scalar(SessionValues.AppCode(Session), "SELECT COALESCE(max(seq), 0) + 1 FROM dbo.notes WHERE entitycode = @p0 AND fkid = @p1", EntityCode, FKId);
			return Insert(Session, new Dictionary<string, object>
			{
				{ "FKId", FKId }, { "EntityCode", EntityCode }, { "NotesTypeCode", NotesTypeCode }, { "Description", Description }, { "OriginalId", OriginalId },
				{ "Seq", seq }
			});
		}

		/// <summary>
		/// Hides the inherited Delete with a public method that passes the id straight through.
		/// </summary>
		public new void Delete(object Session, int NotesId)
		{
			base.Delete(Session, NotesId);
		}

		/// <summary>The note that came with an item when it was added.</summary>
		internal static void AddRecent(object session, string entityCode, int fkId, string text)
		{
			if (string.IsNullOrEmpty(text))
				return;
			// Writes straight through Db.Insert rather than this class's Insert. Project and both
			// user ids come from the session, and both dates take the current local time.
			Db.Insert(SessionValues.AppCode(session), "notes", "notesid", new Dictionary<string, object>
			{
				{ "EntityCode", entityCode }, { "FKId", fkId }, { "Description", text }, { "ProjectId", SessionValues.Int(session, "ProjId") },
				{ "UpdateUserId", SessionValues.Int(session, "UserId") }, { "CreateUserId", SessionValues.Int(session, "UserId") },
				{ "DateCreated", DateTime.Now }, { "DateUpdated", DateTime.Now }
			});
		}
	}
}
