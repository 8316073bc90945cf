using System.Linq;
using Newtonsoft.Json.Linq;
using Backend.Tests;
using Xunit;

namespace Common.Tests
{
	/// <summary>The UI configuration, the start page and the status workflow of InternalAPI, in the account's session
	/// behind the department switch.</summary>
	[Collection("Common")]
	public class UiConfigurationTests
	{
		private readonly CommonPrograms _programs;

		public UiConfigurationTests(CommonPrograms programs)
		{
			_programs = programs;
		}

		private static string Message(JToken reply)
		{
			return (string)reply["errors"][0]["message"];
		}

		/// <summary>The test editor's column count and the defect listing's selector panel are set and read back in their
		/// configurations; a negative column count gets the validator's error.</summary>
		[Fact]
		public void EditorAndListingConfigurationsAreSetAndReadBack()
		{
			_programs.SendInternal("PATCH", _programs.UiProject + "/tests/editor/columnlayout", "{\"LayoutColumns\":3}", 204);
			var editor = _programs.SendInternal("GET", _programs.UiProject + "/tests/editor/config", null, 200);
			Assert.Equal(3, (int)editor["Tabs"].Single(t => (string)t["Type"] == "edit")["LayoutColumns"]);

			_programs.SendInternal("PATCH", _programs.UiProject + "/bugs/listing/config", "{\"SelectorsPanelPosition\":\"Top\"}", 204);
			Assert.Equal("Top", (string)_programs.SendInternal("GET", _programs.UiProject + "/bugs/listing/config", null, 200)["SelectorsPanelPosition"]);

			Assert.Equal("'Layout Columns' must be greater than or equal to '0'.", Message(_programs.SendInternal("PATCH",
				_programs.UiProject + "/tests/editor/columnlayout", "{\"LayoutColumns\":-1}", 400)));
		}

		/// <summary>The start page lists the application's tabs that the user's rights show (their pages turned from .asp
		/// to .html), the last tab and sub-item saved are the active ones; saving in a project the user cannot reach gets
		/// the access error.</summary>
		[Fact]
		public void TheStartPageShowsTheTabsAndTheLastTab()
		{
			_programs.SendInternal("POST", _programs.UiProject + "/initialpage/lasttab", "{\"LastTab\":\"TestLibrary\",\"LastSubItem\":\"TestSets\"}", 204);
			var page = _programs.SendInternal("GET", _programs.UiProject + "/initialpage/config", null, 200);
			Assert.Equal("Sample Project", (string)page["ProjName"]);
			Assert.Equal(new[] { "Requirements", "TestLibrary", "Defects", "Setup" }, page["Tabs"].Select(t => (string)t["Id"]).ToArray());
			var library = page["Tabs"].Single(t => (bool?)t["Active"] == true);
			Assert.Equal("TestLibrary", (string)library["Id"]);
			var sets = library["Items"].Single(i => (bool?)i["Active"] == true);
			Assert.Equal("TestSets", (string)sets["Id"]);
			Assert.Equal("listing.html?EntityCode=TestSets", (string)sets["Main"]);

			Assert.Equal("You do not have access to the project '999999'.", Message(_programs.SendInternal("POST",
				"/api/ui/projects/999999/initialpage/lasttab", "{\"LastTab\":\"Defects\"}", 403)));
		}

		/// <summary>A defect status workflow is added (the transitions allowed from Committee and its automatic next status),
		/// changed and listed among the project's statuses; a workflow without a status gets the validator's error.</summary>
		[Fact]
		public void ADefectWorkflowIsAddedAndChanged()
		{
			var workflows = _programs.UiProject + "/bugs/workflows";
			var added = _programs.SendInternal("POST", workflows, "{\"Status\":\"Committee\",\"Transitions\":[\"Resolved\",\"Closed\"],\"AutoStatus\":\"Resolved\"}", 200);
			Assert.Equal(new[] { "Closed", "Resolved" }, JArray.Parse((string)added["Transitions"]).Select(t => (string)t["Value"]).ToArray());
			Assert.Equal("Resolved", (string)JObject.Parse((string)added["AutoStatus"])["Value"]);

			_programs.SendInternal("PATCH", workflows + "/" + (int)added["Id"], "{\"Transitions\":[\"Closed\"]}", 200);
			var committee = _programs.SendInternal("GET", workflows, null, 200)["Results"].Single(w => (string)w["Status"] == "Committee");
			Assert.Equal(new[] { "Closed" }, JArray.Parse((string)committee["Transitions"]).Select(t => (string)t["Value"]).ToArray());

			Assert.Equal("'Status' should not be empty.", Message(_programs.SendInternal("POST", workflows, "{\"Status\":\"\"}", 400)));
		}

		/// <summary>A status workflow of an item list whose first field is its status is added and found in the list's
		/// workflows.</summary>
		[Fact]
		public void AListWorkflowIsAddedAndListed()
		{
			var list = _programs.SendInternal("POST", _programs.UiProject + "/listmanager", "{\"ListName\":\"Stages " +
				System.Guid.NewGuid().ToString("N").Substring(0, 8) + "\",\"ListDataSeparatedBy\":\"ProjectSpecific\"}", 200);
			Database.Psql("UPDATE dbo.grids SET colcaption = 'Status', projid = " + _programs.ProjectId +
				" WHERE formname = '" + (string)list["ListTypeCode"] + "' AND colname = 'Field1'");
			var entries = _programs.UiProject + "/lists/" + (int)list["Id"];
			var workflows = entries + "/workflows";
			_programs.SendInternal("PATCH", entries + "/choicelist", "{\"Items\":[{\"Name\":\"Lists-" +
				(string)list["ListTypeCode"] + "-Field1\",\"Values\":[\"Open\",\"Fixed\",\"Closed\"]}]}", 204);
			_programs.SendInternal("POST", workflows, "{\"Status\":\"Open\",\"Transitions\":[\"Closed\"]}", 200);
			var open = _programs.SendInternal("GET", workflows, null, 200)["Results"].Single(w => (string)w["Status"] == "Open");
			Assert.Equal(new[] { "Closed" }, JArray.Parse((string)open["Transitions"]).Select(t => (string)t["Value"]).ToArray());
		}
	}
}
