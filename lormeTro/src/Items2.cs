/*
 * Adds data-access classes for four more item tables, on the same pattern as the item classes
 * beside them. Each constructor hands ItemObject the table, the key column and subquery columns
 * from ItemNames, and GetForUpdate passes straight to ForUpdate. Add inserts a dictionary of
 * column values, then files the recent note under the entity code that the item's note count uses.
 * Every Add parameter here is an object, so values reach Insert as given, with no conversion or
 * null mapping on the way.
 */
using System;
using System.Collections.Generic;
using ADODB;

namespace lormeTro
{
	/// <summary>Requirements (table FunctionalSpecs).</summary>
	public class FunctionalSpecs : ItemObject
	{
		/// <summary>
		/// Notes and files are both counted under entity code FunctionalSpecs against functspecid.
		/// </summary>
		public FunctionalSpecs() : base("FunctionalSpecs", "functionalspecs", "functspecid", "t.pctcomplete::integer AS PctComplete, " +
			ItemNames.Person("assigneeuserid", "AssignedToName") + ", " + ItemNames.Person("owneruserid", "OwnerName") + ", " +
			ItemNames.Person("openedby", "OpenedByName") + ", " + ItemNames.Count("notes", "FunctionalSpecs", "functspecid", "NbrNotes") + ", " +
			ItemNames.Count("attachments", "FunctionalSpecs", "functspecid", "NbrFiles"))
		{
		}

		public Recordset GetForUpdate(object Session, int FunctSpecId)
		{
			return ForUpdate(Session, FunctSpecId);
		}

		/// <summary>Adds a requirement of the session's project, opened by the session's user now; returns its id.</summary>
		public int Add(object Session, object Title, object StatusCode, object Keywords, object Grouping, object SubGrouping, object Description, object BusinessRule,
			object EstHrs, object ActHrs, object EstFinish, object ActFinish, object Comments, object Customs, object OwnerUserId, object AssigneeUserId, object RecentNote,
			object FolderId, object EstStart, object ActStart, object PctComplete, object EstHrsRemaining, object OriginalId)
		{
			// Besides the caller's values, the row gets IsActive 'Y'. OpenedBy is the session's
			// UserId, which the OpenedByName column reads back.
			var id = Insert(Session, new Dictionary<string, object>
			{
				{ "Title", Title }, { "StatusCode", StatusCode }, { "Keywords", Keywords }, { "Grouping", Grouping }, { "SubGrouping", SubGrouping },
				{ "Description", Description }, { "BusinessRule", BusinessRule }, { "EstHrs", EstHrs }, { "ActHrs", ActHrs }, { "EstFinish", EstFinish },
				{ "ActFinish", ActFinish }, { "Comments", Comments }, { "OwnerUserId", OwnerUserId }, { "AssigneeUserId", AssigneeUserId }, { "FolderId", FolderId },
				{ "EstStart", EstStart }, { "ActStart", ActStart }, { "PctComplete", PctComplete }, { "EstHrsRemaining", EstHrsRemaining },
				{ "OriginalId", OriginalId }, { "OpenedBy", SessionValues.Int(Session, "UserId") }, { "DateOpened", DateTime.Now }, { "IsActive", "Y" }
			});
			// Convert.ToString maps a null RecentNote to an empty string, which AddRecent skips;
			// any other object is written as its string form.
			Notes.AddRecent(Session, "FunctionalSpecs", id, Convert.ToString(RecentNote));
			return id;
		}
	}

	/// <summary>Releases and their builds (table Releases, key Id).</summary>
	public class Releases : ItemObject
	{
		/// <summary>
		/// ParentName reads, from the same table, the title of the release whose id is this row's
		/// parentid. A row without a parent, or with a parentid that matches no release, gets NULL.
		/// </summary>
		public Releases() : base("Releases", "releases", "id", ItemNames.Person("assigneeuserid", "AssignedToName") + ", " +
			ItemNames.Person("owneruserid", "OwnerName") + ", (SELECT r.title FROM dbo.releases r WHERE r.id = t.parentid) AS ParentName")
		{
		}

		public Recordset GetForUpdate(object Session, int Id)
		{
			return ForUpdate(Session, Id);
		}

		/// <summary>Adds a release or build of the session's project; returns its Id.</summary>
		public int Add(object Session, object Title, object ReleaseType, object StatusCode, object IsAutoAdjustEstDates, object IsActive, object Description,
			object Customs, object OwnerUserId, object AssigneeUserId, object FolderId, object CreateUserId, object ParentId, object ReleaseId, object EstStartDate,
			object EstFinishDate, object RecentNote, object SeqNum, object ValidateCustomFields)
		{
			// CreateUserId comes from the caller, whereas FunctionalSpecs.Add takes its opening
			// user from the session.
			var id = Insert(Session, new Dictionary<string, object>
			{
				{ "Title", Title }, { "ReleaseType", ReleaseType }, { "StatusCode", StatusCode }, { "IsAutoAdjustEstDates", IsAutoAdjustEstDates },
				{ "IsActive", IsActive }, { "Description", Description }, { "OwnerUserId", OwnerUserId }, { "AssigneeUserId", AssigneeUserId },
				{ "FolderId", FolderId }, { "CreateUserId", CreateUserId }, { "ParentId", ParentId }, { "ReleaseId", ReleaseId }, { "EstStartDate", EstStartDate },
				{ "EstFinishDate", EstFinishDate }, { "SeqNum", SeqNum }
			});
			// The recent note is filed under entity code Releases; no count column of this class
			// reads it.
			Notes.AddRecent(Session, "Releases", id, Convert.ToString(RecentNote));
			return id;
		}
	}

	/// <summary>Project tasks (table Tasks).</summary>
	public class Tasks : ItemObject
	{
		/// <summary>
		/// The note count uses entity code ProjectTasks, not the class name, and Add files its
		/// recent note under the same code, so the two must change together. Tasks get no file
		/// count column.
		/// </summary>
		public Tasks() : base("Tasks", "tasks", "taskid", "t.pctcomplete::integer AS PctComplete, " + ItemNames.Person("assigneeuserid", "AssignedToName") + ", " +
			ItemNames.Person("owneruserid", "OwnerName") + ", " + ItemNames.Count("notes", "ProjectTasks", "taskid", "NbrNotes"))
		{
		}

		public Recordset GetForUpdate(object Session, int TaskId)
		{
			return ForUpdate(Session, TaskId);
		}

		/// <summary>Adds a task of the session's project; returns its TaskId.</summary>
		public int Add(object Session, object TaskTypeCode, object Title, object DateBegin, object DateEnd, object DateDue, object PctComplete, object EstHrs,
			object ActualHrs, object EstCost, object ActualCost, object RequestedBy, object OwnerUserId, object AssigneeUserId, object PriorityCode, object StatusCode,
			object Grouping, object Subgrouping, object Keywords, object SortOrder, object OtherReminderEmails, object DateOtherReminder, object Description,
			object Customs, object IsOnActivityRpt, object MLSId, object TaskUnits, object TaskDuration, object ShowTimeAs, object IsRecurring,
			object FirstRecurTaskId, object RecentNote, object FolderId, object ActHrs, object ActStart, object ActFinish, object EstStart, object EstFinish,
			object EstHrsRemaining, object OriginalId)
		{
			// The parameter Subgrouping is stored under the key SubGrouping, the spelling
			// FunctionalSpecs.Add uses.
			var id = Insert(Session, new Dictionary<string, object>
			{
				{ "TaskTypeCode", TaskTypeCode }, { "Title", Title }, { "DateBegin", DateBegin }, { "DateEnd", DateEnd }, { "DateDue", DateDue },
				{ "PctComplete", PctComplete }, { "EstHrs", EstHrs }, { "ActualHrs", ActualHrs }, { "EstCost", EstCost }, { "ActualCost", ActualCost },
				{ "RequestedBy", RequestedBy }, { "OwnerUserId", OwnerUserId }, { "AssigneeUserId", AssigneeUserId }, { "PriorityCode", PriorityCode },
				{ "StatusCode", StatusCode }, { "Grouping", Grouping }, { "SubGrouping", Subgrouping }, { "Keywords", Keywords }, { "SortOrder", SortOrder },
				{ "OtherReminderEmails", OtherReminderEmails }, { "DateOtherReminder", DateOtherReminder }, { "Description", Description },
				{ "IsOnActivityRpt", IsOnActivityRpt }, { "MLSId", MLSId }, { "TaskUnits", TaskUnits }, { "TaskDuration", TaskDuration },
				{ "ShowTimeAs", ShowTimeAs }, { "IsRecurring", IsRecurring }, { "FirstRecurTaskId", FirstRecurTaskId }, { "FolderId", FolderId },
				{ "ActHrs", ActHrs }, { "ActStart", ActStart }, { "ActFinish", ActFinish }, { "EstStart", EstStart }, { "EstFinish", EstFinish },
				{ "EstHrsRemaining", EstHrsRemaining }, { "OriginalId", OriginalId }
			});
			Notes.AddRecent(Session, "ProjectTasks", id, Convert.ToString(RecentNote));
			return id;
		}
	}

	/// <summary>Contacts (table Contacts).</summary>
	public class Contacts : ItemObject
	{
		/// <summary>
		/// Contacts carry only the assignee and owner names as derived columns, with no note or
		/// file counts.
		/// </summary>
		public Contacts() : base("Contacts", "contacts", "contactid", ItemNames.Person("assigneeuserid", "AssignedToName") + ", " +
			ItemNames.Person("owneruserid", "OwnerName"))
		{
		}

		public Recordset GetForUpdate(object Session, int ContactId)
		{
			return ForUpdate(Session, ContactId);
		}

		public void Delete(object Session, int ContactId)
		{
			base.Delete(Session, ContactId);
		}

		/// <summary>Adds a contact of the session's project; returns its ContactId.</summary>
		public int Add(object Session, object ContactPerson, object CompanyName, object Email, object Title, object WorkPhone, object HomePhone, object CellPhone,
			object OtherPhone, object Pager, object Fax, object WebSite, object Status, object ContactType, object Description, object Date1stContact,
			object DateCallBack, object AssigneeUserId, object OwnerUserId, object PrimaryAddress, object ImportId, object Customs, object RecentNote, object FolderId)
		{
			// Besides the caller's values, the row stores the session's AppCode. The WebSite
			// parameter is stored under the key Website.
			var id = Insert(Session, new Dictionary<string, object>
			{
				{ "AppCode", SessionValues.AppCode(Session) }, { "ContactPerson", ContactPerson }, { "Email", Email }, { "Title", Title },
				{ "WorkPhone", WorkPhone }, { "HomePhone", HomePhone }, { "CellPhone", CellPhone }, { "OtherPhone", OtherPhone }, { "Pager", Pager }, { "Fax", Fax },
				{ "Website", WebSite }, { "Status", Status }, { "ContactType", ContactType }, { "Description", Description }, { "Date1stContact", Date1stContact },
				{ "DateCallBack", DateCallBack }, { "AssigneeUserId", AssigneeUserId }, { "OwnerUserId", OwnerUserId }, { "PrimaryAddress", PrimaryAddress },
				{ "ImportId", ImportId }, { "FolderId", FolderId }
			});
			// The recent note is filed under entity code Contacts; a null note becomes an empty
			// string and writes nothing.
			Notes.AddRecent(Session, "Contacts", id, Convert.ToString(RecentNote));
			return id;
		}
	}
}
