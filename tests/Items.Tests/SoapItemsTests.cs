/*
 * Exercises the SOAP defect operations in the Alvora namespace. Call wraps an operation in the
 * authentication data and returns the reply as text; the test either parses that text with
 * XDocument or searches it as a string. Bug builds the Bug record used for adds and updates.
 */
using System.Linq;
using Xunit;

namespace Items.Tests
{
	/// <summary>Defects of the SOAP API, in the trial's sample project.</summary>
	[Collection("Items")]
	public class SoapItemsTests
	{
		private readonly ItemsPrograms _programs;

		public SoapItemsTests(ItemsPrograms programs)
		{
			_programs = programs;
		}

		private string Call(string operation, string parameters)
		{
			var reply = _programs.CallSoap("<" + operation + " xmlns=\"" + ItemsPrograms.Alvora + "\">" + _programs.SoapAuthenticationData +
				parameters + "</" + operation + ">");
			return reply.ToString();
		}

		/// <summary>
		/// An id of 0 or less leaves out BugId, as an add needs; a positive id is written for an
		/// update.
		/// </summary>
		private static string Bug(int id, string title, string status, int projectId)
		{
			return "<Bug>" + (id > 0 ? "<BugId>" + id + "</BugId>" : "") + "<ProjId>" + projectId + "</ProjId><Title>" + title +
				"</Title><StatusCode>" + status + "</StatusCode></Bug>";
		}

		/// <summary>Defects: three added; a page of two sorted by title (the project's other defects may come first); one loaded, updated and deleted; an unknown id
		/// gets the manager's not-found fault.</summary>
		[Fact]
		public void DefectsAreAddedLoadedUpdatedAndDeleted()
		{
			var p = _programs.ProjectId;
			var ids = new[] { "Soap login fails", "Soap export hangs", "Soap typo" }
				.Select(t => int.Parse(ItemsPrograms.Value(System.Xml.Linq.XDocument.Parse(Call("Bugs_Add", Bug(0, t, "New", p))), "Bugs_AddResult")))
				.ToArray();

			// With no condition, any two of the project's defects may fill the page, so only the
			// page size and ordinal order of the titles are checked.
			var page = System.Xml.Linq.XDocument.Parse(Call("Bugs_LoadByCriteria", "<Condition></Condition><Sorting>Title</Sorting><PageSize>2</PageSize><PageNumber>1</PageNumber>"));
			var titles = ItemsPrograms.Values(page, "Title");
			Assert.Equal(2, titles.Length);
			Assert.True(string.CompareOrdinal(titles[0], titles[1]) <= 0, string.Join(", ", titles));

			var loaded = System.Xml.Linq.XDocument.Parse(Call("Bugs_Load", "<BugId>" + ids[1] + "</BugId>"));
			Assert.Equal("New", ItemsPrograms.Value(loaded, "StatusCode"));
			// The update sends the full record with the new title and status; the load that
			// follows reads both back.
			Call("Bugs_Update", Bug(ids[1], "Soap export hangs on large reports", "Resolved", p));
			loaded = System.Xml.Linq.XDocument.Parse(Call("Bugs_Load", "<BugId>" + ids[1] + "</BugId>"));
			Assert.Equal("Soap export hangs on large reports", ItemsPrograms.Value(loaded, "Title"));
			Assert.Equal("Resolved", ItemsPrograms.Value(loaded, "StatusCode"));

			// The delete and the load after it are checked as raw text: first the response element
			// name, then the fault message.
			Assert.Contains("Bugs_DeleteResponse", Call("Bugs_Delete", "<BugId>" + ids[2] + "</BugId>"));
			Assert.Contains("The entity Bug with the ID " + ids[2] + " was not found.", Call("Bugs_Load", "<BugId>" + ids[2] + "</BugId>"));
		}
	}
}
