/*
 * Exercises notes, traceability links and folders through the SOAP operations reached by
 * ZenriViaPrograms.Call, with every request body prefixed by the fixture's AuthenticationData
 * fragment. The first fact creates a bug and a test, then adds, changes and deletes notes on the
 * bug. It links the bug to the test, reads the link from the test's side, removes it, and builds a
 * nested folder pair before deleting the bug and the test. The second fact checks that a folder
 * listing sent without paging elements still includes a new folder.
 */
using System.Linq;
using Xunit;
using static ZenriVia.Tests.ZenriViaPrograms;

namespace ZenriVia.Tests
{
	[Collection("zenriVia")]
	public class ItemPartsTests
	{
		private readonly ZenriViaPrograms _programs;

		public ItemPartsTests(ZenriViaPrograms programs)
		{
			_programs = programs;
		}

		/// <summary>Two notes on a defect in sequence, one changed, one deleted; the defect linked to a test and read from the test's
		/// end with its title, the link removed; a folder under another with its full name; an unknown note refused.</summary>
		[Fact]
		public void NotesLinksFolders()
		{
			var auth = _programs.AuthenticationData();
			var bug = Value(_programs.Call("Bugs_Add", auth + "<Bug><Title>Crash on save</Title><StatusCode>New</StatusCode></Bug><SendEmailAlert>false</SendEmailAlert>"),
				"Bugs_AddResult");
			var test = Value(_programs.Call("Tests_Add", auth + "<Test><Title>Save</Title><StatusCode>Active</StatusCode></Test><SendEmailAlert>false</SendEmailAlert>"),
				"Tests_AddResult");

			// ToArray runs both Notes_Add calls in order before the list is read, so the notes are
			// expected to get Seq 1 and 2 in that order.
			var notes = new[] { "Seen on Linux", "Also on Mac" }.Select(n => Value(_programs.Call("Notes_Add", auth + "<Notes><FKId>" + bug + "</FKId><EntityCode>Bugs</EntityCode>" +
				"<Description>" + n + "</Description></Notes>"), "Notes_AddResult")).ToArray();
			var list = _programs.Call("Notes_GetList", auth + "<EntityCode>Bugs</EntityCode><FKId>" + bug + "</FKId>");
			Assert.Equal(new[] { "1", "2" }, Values(list, "Seq"));
			var changed = _programs.Call("Notes_Update", auth + "<Note><NotesId>" + notes[0] + "</NotesId><FKId>" + bug + "</FKId><EntityCode>Bugs</EntityCode>" +
				"<Description>Seen on Linux only</Description><Seq>1</Seq></Note>");
			Assert.Equal("Seen on Linux only", Value(changed, "Description"));
			// Only the second note is deleted, so the list that follows holds just the first note,
			// with its changed text.
			_programs.Call("Notes_Delete", auth + "<EntityCode>Bugs</EntityCode><NoteId>" + notes[1] + "</NoteId>");
			Assert.Equal(new[] { "Seen on Linux only" }, Values(_programs.Call("Notes_GetList", auth + "<EntityCode>Bugs</EntityCode><FKId>" + bug + "</FKId>"), "Description"));

			// One link string is used for both add and delete, so the delete names exactly the
			// link that was added.
			var link = "<TraceabilityLink><EntityCode>Bugs</EntityCode><FKId>" + bug + "</FKId><LinkedEntityCode>Tests</LinkedEntityCode><LinkedFKId>" + test +
				"</LinkedFKId><LinkType>Related</LinkType></TraceabilityLink>";
			_programs.Call("TraceabilityLinks_Add", auth + link);
			// The link is loaded from the test's end, so the bug appears as the linked entity
			// along with its title and status.
			var linked = _programs.Call("TraceabilityLinks_Load", auth + "<EntityCode>Tests</EntityCode><FKId>" + test + "</FKId>");
			Assert.Equal(new[] { "Bugs", bug, "Crash on save", "New" }, new[] { Value(linked, "LinkedEntityCode"), Value(linked, "LinkedFKId"), Value(linked, "Title"),
				Value(linked, "Status") });
			_programs.Call("TraceabilityLinks_Delete", auth + link);
			// Once the link is deleted, loading from the bug's end returns this fault text instead
			// of a link.
			Assert.Equal("LoadException: The traceability link was not found.", Fault(_programs.Call("TraceabilityLinks_Load", auth + "<EntityCode>Bugs</EntityCode><FKId>" +
				bug + "</FKId>")));

			// Regression is added first; Smoke names it in ParentName, and its FullFolderName
			// reads Regression/Smoke.
			_programs.Call("Folders_Add", auth + "<Folder><FolderName>Regression</FolderName><EntityCode>Tests</EntityCode><IsPublic>Y</IsPublic><IsActive>Y</IsActive></Folder>");
			var folder = Value(_programs.Call("Folders_Add", auth + "<Folder><FolderName>Smoke</FolderName><EntityCode>Tests</EntityCode><IsPublic>Y</IsPublic>" +
				"<ParentName>Regression</ParentName><IsActive>Y</IsActive></Folder>"), "Folders_AddResult");
			Assert.Equal("Regression/Smoke", Value(_programs.Call("Folders_Load", auth + "<FolderId>" + folder + "</FolderId>"), "FullFolderName"));
			var folders = _programs.Call("Folders_LoadByCriteria", auth + "<Condition></Condition><Sorting>FolderName</Sorting><PageSize>50</PageSize><PageNumber>1</PageNumber>");
			// The exact match means the sorted listing must hold only these two folder names.
			Assert.Equal(new[] { "Regression", "Smoke" }, Values(folders, "FolderName"));

			Assert.Equal("LoadException: The Note was not found.", Fault(_programs.Call("Notes_Get", auth + "<EntityCode>Bugs</EntityCode><NoteId>999999</NoteId>")));
			// The bug and the test are deleted only if every assertion above passed.
			_programs.Call("Bugs_Delete", auth + "<BugId>" + bug + "</BugId>");
			_programs.Call("Tests_Delete", auth + "<TestId>" + test + "</TestId>");
		}

		/// <summary>Folders listed with no page size or number all come back.</summary>
		[Fact]
		public void FoldersUnpaged()
		{
			var auth = _programs.AuthenticationData();
			var folder = Value(_programs.Call("Folders_Add", auth + "<Folder><FolderName>Unpaged</FolderName><EntityCode>Tests</EntityCode><IsActive>Y</IsActive></Folder>"),
				"Folders_AddResult");
			// Condition and Sorting are sent without PageSize or PageNumber.
			var folders = _programs.Call("Folders_LoadByCriteria", auth + "<Condition></Condition><Sorting>FolderName</Sorting>");
			// The folder is deleted before the assertion, so it is removed even when the check
			// fails.
			_programs.Call("Folders_Delete", auth + "<FolderId>" + folder + "</FolderId>");
			Assert.Contains("Unpaged", Values(folders, "FolderName"));
		}
	}
}
