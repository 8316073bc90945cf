using System.Linq;
using Xunit;
using static ZenriVia.Tests.ZenriViaPrograms;

namespace ZenriVia.Tests
{
	[Collection("zenriVia")]
	public class ItemTests
	{
		private readonly ZenriViaPrograms _programs;

		public ItemTests(ZenriViaPrograms programs)
		{
			_programs = programs;
		}

		/// <summary>Z2 defects: two added (one with a note), one without its required title refused by the form's check, loaded,
		/// found by criteria, changed, deleted.</summary>
		[Fact]
		public void Bugs()
		{
			var auth = _programs.AuthenticationData();
			var first = Value(_programs.Call("Bugs_Add", auth + "<Bug><Title>Login fails</Title><StatusCode>New</StatusCode><PriorityCode>High</PriorityCode>" +
				"</Bug><SendEmailAlert>false</SendEmailAlert>"), "Bugs_AddResult");
			var second = Value(_programs.Call("Bugs_Add", auth + "<Bug><Title>Logout slow</Title><StatusCode>New</StatusCode></Bug>" +
				"<NewNotes>Seen twice</NewNotes><SendEmailAlert>false</SendEmailAlert>"), "Bugs_AddResult");
			Assert.Equal("UpdateException: Title is required.", Fault(_programs.Call("Bugs_Add", auth + "<Bug><Title></Title><StatusCode>New</StatusCode>" +
				"</Bug><SendEmailAlert>false</SendEmailAlert>")));

			Assert.Contains("New", Values(_programs.Call("Bugs_GetStatuses", auth), "string"));

			var loaded = _programs.Call("Bugs_Load", auth + "<BugId>" + second + "</BugId>");
			Assert.Equal("Logout slow", Value(loaded, "Title"));
			Assert.Equal("1", Value(loaded, "NbrNotes"));
			Assert.Equal(Value(_programs.LoginInfo, "UserId"), Value(loaded, "OpenedBy"));

			var found = _programs.Call("Bugs_LoadByCriteria", auth + "<Condition></Condition><Sorting>BugId</Sorting>");
			Assert.Equal(new[] { first, second }, Values(found, "BugId"));

			_programs.Call("Bugs_Update", auth + "<Bug><BugId>" + first + "</BugId><Title>Login fails often</Title><StatusCode>Closed</StatusCode></Bug>" +
				"<SendEmailAlert>false</SendEmailAlert>");
			Assert.Equal("Closed", Value(_programs.Call("Bugs_Load", auth + "<BugId>" + first + "</BugId>"), "StatusCode"));

			_programs.Call("Bugs_Delete", auth + "<BugId>" + first + "</BugId>");
			Assert.Equal("LoadException: The Defect was not found.", Fault(_programs.Call("Bugs_Load", auth + "<BugId>" + first + "</BugId>")));
		}
	}
}
