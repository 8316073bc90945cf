/*
 * Exercises the add, load, search, change and delete calls of defects and of four other item kinds
 * against the running backend. Each call goes through _programs.Call with an XML parameter string
 * that starts with the account's authentication block. Ids handed back by an add feed every later
 * call, so each test runs its steps in a fixed order: add, load, search, update, delete, then a
 * load that must fail. Every class in the zenriVia collection gets the same injected
 * ZenriViaPrograms. xUnit runs that collection's tests one after another, so the data they add
 * lands in one shared store.
 */
using System.Linq;
using Xunit;
using static ZenriVia.Tests.ZenriViaPrograms;

namespace ZenriVia.Tests
{
	[Collection("zenriVia")]
	public class ItemTests
	{
		/// <summary>
		/// Gives the calls, the login info and the account used by every step below.
		/// </summary>
		private readonly ZenriViaPrograms _programs;

		public ItemTests(ZenriViaPrograms programs)
		{
			_programs = programs;
		}

		/// <summary>Defects: two added (one with a note), one without its required title refused by the form's check, loaded,
		/// found by criteria, changed, deleted.</summary>
		[Fact]
		public void Bugs()
		{
			var auth = _programs.AuthenticationData();
			// Only the first defect gets a priority; the second carries a note in NewNotes, which
			// the load below must count as 1 in NbrNotes.
			var first = Value(_programs.Call("Bugs_Add", auth + "<Bug><Title>Login fails</Title><StatusCode>New</StatusCode><PriorityCode>High</PriorityCode>" +
				"</Bug><SendEmailAlert>false</SendEmailAlert>"), "Bugs_AddResult");
			var second = Value(_programs.Call("Bugs_Add", auth + "<Bug><Title>Logout slow</Title><StatusCode>New</StatusCode></Bug>" +
				"<NewNotes>Seen twice</NewNotes><SendEmailAlert>false</SendEmailAlert>"), "Bugs_AddResult");
			// An empty title is refused, and the fault text is compared word for word, so any
			// change to the server's message breaks this line.
			Assert.Equal("UpdateException: Title is required.", Fault(_programs.Call("Bugs_Add", auth + "<Bug><Title></Title><StatusCode>New</StatusCode>" +
				"</Bug><SendEmailAlert>false</SendEmailAlert>")));

			Assert.Contains("New", Values(_programs.Call("Bugs_GetStatuses", auth), "string"));

			var loaded = _programs.Call("Bugs_Load", auth + "<BugId>" + second + "</BugId>");
			Assert.Equal("Logout slow", Value(loaded, "Title"));
			Assert.Equal("1", Value(loaded, "NbrNotes"));
			// The add never sent OpenedBy, so this checks that the stored value is the user id of
			// the login.
			Assert.Equal(Value(_programs.LoginInfo, "UserId"), Value(loaded, "OpenedBy"));

			var found = _programs.Call("Bugs_LoadByCriteria", auth + "<Condition></Condition><Sorting>BugId</Sorting>");
			// An empty condition sorted by BugId must give exactly the two added ids in the order
			// they were added; the refused add left no row.
			Assert.Equal(new[] { first, second }, Values(found, "BugId"));

			// The update carries the id inside the Bug element, whereas load and delete take it as
			// a separate BugId parameter.
			_programs.Call("Bugs_Update", auth + "<Bug><BugId>" + first + "</BugId><Title>Login fails often</Title><StatusCode>Closed</StatusCode></Bug>" +
				"<SendEmailAlert>false</SendEmailAlert>");
			Assert.Equal("Closed", Value(_programs.Call("Bugs_Load", auth + "<BugId>" + first + "</BugId>"), "StatusCode"));

			_programs.Call("Bugs_Delete", auth + "<BugId>" + first + "</BugId>");
			// A load after the delete must fault rather than return an empty defect.
			Assert.Equal("LoadException: The Defect was not found.", Fault(_programs.Call("Bugs_Load", auth + "<BugId>" + first + "</BugId>")));
		}

		/// <summary>Requirements, releases, project tasks and contacts: two of each added, loaded, found by criteria, one
		/// changed, one deleted; a change without the status that the form requires is refused, a deleted one is not found.</summary>
		[Theory]
		[InlineData("FunctionalSpecs", "FunctionalSpec", "FunctSpecId", "FunctionalSpecId", "Title", "<StatusCode>Active</StatusCode>", "Requirement")]
		[InlineData("Releases", "Release", "Id", "ReleaseId", "Title", "<ReleaseType>Release</ReleaseType><StatusCode>Active</StatusCode>", "Release")]
		[InlineData("ProjectTasks", "ProjectTask", "TaskId", "TaskId", "Title", "<StatusCode>Active</StatusCode>", "Quick task")]
		[InlineData("Contacts", "Contact", "ContactId", "ContactId", "ContactPerson", "<Status>Active</Status>", "contact")]
		public void OtherItems(string entity, string element, string key, string idParameter, string name, string fields, string what)
		{
			var auth = _programs.AuthenticationData();
			// Adds two items named like "First Release" and "Second Release", which the load below
			// looks for; fields supplies the status that each form needs.
			var ids = new[] { "First", "Second" }.Select(n => Value(_programs.Call(entity + "_Add", auth + "<" + element + "><" + name + ">" + n + " " + element +
				"</" + name + ">" + fields + "</" + element + "><SendEmailAlert>false</SendEmailAlert>"), entity + "_AddResult")).ToArray();
			Assert.Equal("Second " + element, Value(_programs.Call(entity + "_Load", auth + "<" + idParameter + ">" + ids[1] + "</" + idParameter + ">"), name));
			var found = _programs.Call(entity + "_LoadByCriteria", auth + "<Condition></Condition><Sorting>" + key + "</Sorting><PageSize>10</PageSize><PageNumber>1</PageNumber>");
			// Only the two new ids are kept, so rows left by other tests don't matter, but their
			// order under the sort by key must match the add order.
			Assert.Equal(ids, Values(found, key).Where(ids.Contains).ToArray());

			_programs.Call(entity + "_Update", auth + "<" + element + "><" + key + ">" + ids[0] + "</" + key + "><" + name + ">Renamed</" + name + ">" + fields +
				"</" + element + "><SendEmailAlert>false</SendEmailAlert>");
			Assert.Equal("Renamed", Value(_programs.Call(entity + "_Load", auth + "<" + idParameter + ">" + ids[0] + "</" + idParameter + ">"), name));
			// Contacts are not checked for this refusal; for the others, an update whose fields
			// omit the status is refused even though the item has one stored.
			if (entity != "Contacts")
				Assert.Equal("UpdateException: Status is required.", Fault(_programs.Call(entity + "_Update", auth + "<" + element + "><" + key + ">" + ids[0] +
					"</" + key + "><" + name + ">No status</" + name + "></" + element + "><SendEmailAlert>false</SendEmailAlert>")));

			_programs.Call(entity + "_Delete", auth + "<" + idParameter + ">" + ids[0] + "</" + idParameter + ">");
			Assert.Equal("LoadException: The " + what + " was not found.", Fault(_programs.Call(entity + "_Load", auth + "<" + idParameter + ">" + ids[0] +
				"</" + idParameter + ">")));
		}
	}
}
