using System;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Common.Tests
{
	/// <summary>The parts every item shares, on defects made through InternalAPI (/api/ui/...), in the account's session
	/// behind the department switch.</summary>
	[Collection("Common")]
	public class InternalSharedPartsTests
	{
		private readonly CommonPrograms _programs;

		public InternalSharedPartsTests(CommonPrograms programs)
		{
			_programs = programs;
		}

		private string Bugs { get { return _programs.UiProject + "/bugs"; } }

		private int Defect(string title)
		{
			return (int)_programs.SendInternal("POST", Bugs, "{\"Title\":\"" + title + "\"}", 200)["Id"];
		}

		private static string Message(JToken reply)
		{
			return (string)reply["errors"][0]["message"];
		}

		/// <summary>A folder tree with a defect moved into its subfolder (the tree and the counts of the folder
		/// picker show it); an unknown parent gets the not-found error.</summary>
		[Fact]
		public void DefectsAreMovedIntoAFolderTree()
		{
			var moved = Defect("Moved into a folder");
			var top = (int)_programs.SendInternal("POST", Bugs + "/folders", "{\"FolderName\":\"Internal 1\"}", 200)["Id"];
			var sub = _programs.SendInternal("POST", Bugs + "/folders", "{\"FolderName\":\"Iteration 1\",\"ParentId\":" + top + "}", 200);
			Assert.Equal(top, (int)sub["ParentId"]);
			Assert.True((bool)sub["IsActive"]);
			Assert.Equal(sub["Id"], _programs.SendInternal("PATCH", Bugs + "/" + moved, "{\"FolderId\":" + sub["Id"] + "}", 200)["FolderId"]);

			var tree = _programs.SendInternal("GET", Bugs + "/folders", null, 200)["Results"].Single(f => (int)f["Id"] == top);
			Assert.Equal("Iteration 1", (string)tree["Children"].Single()["Name"]);
			var picker = _programs.SendInternal("GET", Bugs + "/folders/combobox", null, 200)["Items"][0]["Items"].Single(f => (string)f["Value"] == top.ToString());
			Assert.Equal(1, (int)picker["ItemsCount"]);
			Assert.Equal(1, (int)picker["Items"].Single()["ItemsCount"]);

			Assert.Equal("The entity Folder with the ID 999999 was not found.",
				Message(_programs.SendInternal("POST", Bugs + "/folders", "{\"FolderName\":\"Lost\",\"ParentId\":999999}", 404)));
		}

		/// <summary>Notes added to a defect, listed newest first and changed; an empty note gets the validator's
		/// error.</summary>
		[Fact]
		public void NotesAreAddedAndChanged()
		{
			var notes = Bugs + "/" + Defect("With notes") + "/notes";
			_programs.SendInternal("POST", notes, "{\"Description\":\"Seen on build 12\"}", 200);
			var second = (int)_programs.SendInternal("POST", notes, "{\"Description\":\"Also on build 13\"}", 200)["Id"];
			Assert.Equal("Also on builds 13 and 14", (string)_programs.SendInternal("PATCH", notes + "/" + second,
				"{\"Description\":\"Also on builds 13 and 14\"}", 200)["Description"]);
			Assert.Equal(new[] { "Also on builds 13 and 14", "Seen on build 12" },
				_programs.SendInternal("GET", notes, null, 200)["Results"].Select(n => (string)n["Description"]).ToArray());

			Assert.Equal("The Note must not be empty.", Message(_programs.SendInternal("POST", notes, "{\"Description\":\"\"}", 400)));
		}

		/// <summary>Two files uploaded as temporary files, attached to a defect and read back byte for byte; a file
		/// with no uploaded content gets the service's error.</summary>
		[Fact]
		public void FilesAreAttachedAndReadBackByteForByte()
		{
			var files = Bugs + "/" + Defect("With files") + "/files";
			var binary = new byte[5000];
			new Random(11).NextBytes(binary);
			var text = Encoding.UTF8.GetBytes("Steps\r\n1. Save\r\n");
			var ids = new[] { Tuple.Create("dump.bin", binary), Tuple.Create("steps.txt", text) }.Select(f =>
			{
				var temporary = _programs.UploadInternal(_programs.UiProject + "/temporaryfiles", f.Item1, f.Item2);
				Assert.True(temporary.Status == 200, temporary.ToString());
				return (int)_programs.SendInternal("POST", files, "{\"FileName\":\"" + f.Item1 + "\",\"TemporaryFileName\":\"" +
					(string)JObject.Parse(temporary.Body)["TemporaryFileName"] + "\"}", 200)["Id"];
			}).ToArray();

			Assert.Equal(binary, _programs.DownloadInternal(files + "/" + ids[0] + "/dump.bin"));
			Assert.Equal(text, _programs.DownloadInternal(files + "/" + ids[1] + "/steps.txt"));
			Assert.Equal(new[] { "dump.bin", "steps.txt" }, _programs.SendInternal("GET", files, null, 200)["Results"].Select(f => (string)f["FileName"]).ToArray());

			Assert.Equal("No uploaded content was given for the file 'x.txt'.",
				Message(_programs.SendInternal("POST", files, "{\"FileName\":\"x.txt\"}", 400)));
		}

		/// <summary>A link from one defect to another is listed from both ends with the other end's title; a link to
		/// an unknown entity code gets the service's error.</summary>
		[Fact]
		public void LinkedItemsAreSeenFromBothEnds()
		{
			var first = Defect("Links from here");
			var second = Defect("Linked to");
			var link = _programs.SendInternal("POST", Bugs + "/" + first + "/linkeditems", "{\"LinkedEntityCode\":\"Bugs\",\"LinkedEntityId\":" + second + "}", 200);
			Assert.Equal("Linked to", (string)link["Title"]);

			var fromSecond = _programs.SendInternal("GET", Bugs + "/" + second + "/linkeditems", null, 200)["Results"].Single();
			Assert.Equal(first, (int)fromSecond["LinkedFKId"]);
			Assert.Equal("Links from here", (string)fromSecond["Title"]);
			Assert.Equal((int)link["LinkId"], (int)fromSecond["LinkId"]);

			Assert.Equal("Invalid entity code 'Projects'.", Message(_programs.SendInternal("POST", Bugs + "/" + first + "/linkeditems",
				"{\"LinkedEntityCode\":\"Projects\",\"LinkedEntityId\":" + second + "}", 400)));
		}

		/// <summary>An item of a list linked to a defect is found in the defect's listing of that list's links, and counted,
		/// while another defect's link to another item of the list is not.</summary>
		[Fact]
		public void LinkedListItemsAreListedForTheirDefect()
		{
			var list = (int)_programs.SendInternal("POST", _programs.UiProject + "/listmanager", "{\"ListName\":\"Linked " +
				Guid.NewGuid().ToString("N").Substring(0, 8) + "\",\"ListDataSeparatedBy\":\"ProjectSpecific\"}", 200)["Id"];
			var items = new[] { "Mine", "Other" }.Select(f =>
				(int)_programs.SendInternal("POST", _programs.UiProject + "/lists/" + list, "{\"Field1\":\"" + f + "\"}", 200)["Id"]).ToArray();
			var defects = new[] { Defect("Links a list item"), Defect("Links another") };
			for (var i = 0; i < 2; i++)
				_programs.SendInternal("POST", Bugs + "/" + defects[i] + "/linkeditems/batch",
					"{\"Items\":[{\"LinkedEntityCode\":\"Lists-" + list + "\",\"LinkedEntityId\":" + items[i] + "}]}", 204);
			var listing = _programs.SendInternal("GET", Bugs + "/" + defects[0] + "/linkeditems/listing?LinkedEntityCode=Lists-" + list, null, 200);
			Assert.Equal(new[] { items[0] }, listing["Results"].Select(r => (int)r["Id"]).ToArray());
			Assert.Equal(1, (int)listing["Metadata"]["ResultSet"]["Total"]);
		}
	
		/// <summary>The audit trail of a defect shows its change and note, newest first; a link the rules refuse
		/// (a defect to a test host) fails on the server and is found in the department's error log by its user.</summary>
		[Fact]
		public void AuditsAndTheErrorLogShowWhatHappened()
		{
			var defect = _programs.SendInternal("POST", Bugs, "{\"Title\":\"Audited\"}", 200);
			var item = Bugs + "/" + (int)defect["Id"];
			_programs.SendInternal("PATCH", item, "{\"Title\":\"Audited twice\"}", 200);
			_programs.SendInternal("POST", item + "/notes", "{\"Description\":\"Audited note\"}", 200);
			Assert.Equal(new[] { "Added Note: N/A -> Audited note", "Updated Title: Audited -> Audited twice", "Added Defect: N/A -> N/A" },
				_programs.SendInternal("GET", item + "/audits", null, 200)["Results"]
					.Select(a => (string)a["Title"] + ": " + (string)a["OldValue"] + " -> " + (string)a["NewValue"]).ToArray());

			Assert.Equal("Unable to link the items.", Message(_programs.SendInternal("POST", item + "/linkeditems",
				"{\"LinkedEntityCode\":\"TestHosts\",\"LinkedEntityId\":1}", 400)));
			var log = _programs.SendInternal("GET", "/api/ui/log/dblog?UserId=" + (int)defect["OpenedBy"], null, 200)["Results"].Last();
			Assert.StartsWith("Unable to link the items.", (string)log["Description"]);
			Assert.Equal("3-Error", (string)log["SeverityCode"]);
			Assert.Equal(_programs.ProjectId, (int)log["ProjectId"]);
		}

		/// <summary>A custom field of defects with a choice list (its values become the list's lookups), set on two
		/// defects and filtered on; an unknown field type gets the validator's error.</summary>
		[Fact]
		public void ACustomFieldWithAChoiceListIsSetOnItemsAndFilteredOn()
		{
			var field = _programs.SendInternal("POST", Bugs + "/customfields",
				"{\"FieldNumber\":11,\"FieldName\":\"Platform\",\"FieldType\":\"Look Up\",\"Values\":\"Linux\\nWindows\\nMac\"}", 200);
			Assert.Equal("Bugs-Custom11", (string)field["LookupName"]);
			Assert.Equal("Linux\nWindows\nMac", (string)_programs.SendInternal("GET", Bugs + "/customfields/" + (int)field["Id"], null, 200)["Values"]);

			var windows = Defect("On Windows");
			Assert.Equal("Windows", (string)JObject.Parse((string)_programs.SendInternal("PATCH", Bugs + "/" + windows, "{\"Custom11\":\"Windows\"}", 200)["Custom11"])["Value"]);
			_programs.SendInternal("PATCH", Bugs + "/" + Defect("On Linux"), "{\"Custom11\":\"Linux\"}", 200);
			var found = _programs.SendInternal("GET", Bugs + "?Filter=" + Uri.EscapeDataString("Custom11 = 'Windows'"), null, 200)["Results"];
			Assert.Equal(new[] { windows }, found.Select(d => (int)d["Id"]).ToArray());

			Assert.Equal("Invalid custom field type: 'Color'", Message(_programs.SendInternal("POST", Bugs + "/customfields",
				"{\"FieldNumber\":12,\"FieldName\":\"Odd\",\"FieldType\":\"Color\"}", 400)));
		}

		/// <summary>A saved filter on the title, listed among the user's filters, returns the one defect it names;
		/// a second filter under the same name gets the service's error.</summary>
		[Fact]
		public void ASavedFilterReturnsTheRightItems()
		{
			var wanted = Defect("Filtered in");
			Defect("Filtered out");
			var filter = "{\"Title\":\"Filtered in only\",\"FilterType\":\"Private\",\"Conditions\":[{\"Field\":\"Title\",\"Caption\":\"Title\"," +
				"\"Value\":[\"Filtered in\"],\"Condition\":\"exactly matches =\"}]}";
			var id = (int)_programs.SendInternal("POST", Bugs + "/filters", filter, 200)["Id"];
			var saved = _programs.SendInternal("GET", Bugs + "/filters", null, 200)["Results"].Single(f => (int)f["Id"] == id);
			Assert.Equal("Filtered in only", (string)saved["Name"]);
			Assert.Equal("Private", (string)saved["FilterType"]);

			Assert.Equal(new[] { wanted }, _programs.SendInternal("GET", Bugs + "?FilterId=" + id, null, 200)["Results"].Select(d => (int)d["Id"]).ToArray());

			Assert.Equal("The filter name ('Filtered in only') is already used, please choose another name.",
				Message(_programs.SendInternal("POST", Bugs + "/filters", filter, 400)));
		}

		/// <summary>The user's personal preferences and a system preference are changed and read back; a time zone
		/// change, which the service checks against the users' rights, gets the access error.</summary>
		[Fact]
		public void PreferencesAreChangedAndReadBack()
		{
			_programs.SendInternal("POST", "/api/ui/personalpreferences", "{\"DateFormat\":\"dd/mm/yyyy\",\"AutoCreateDefectOnFail\":false}", 204);
			var personal = _programs.SendInternal("GET", "/api/ui/personalpreferences", null, 200);
			Assert.Equal("dd/mm/yyyy", (string)personal["DateFormat"]["Value"]);
			Assert.False((bool)personal["AutoCreateDefectOnFail"]);
			Assert.True((bool)personal["EditorPagingConfirmation"]);

			_programs.SendInternal("POST", "/api/ui/systempreferences", "{\"TextFieldHeight\":5}", 204);
			Assert.Equal(5, (int)_programs.SendInternal("GET", "/api/ui/systempreferences", null, 200)["TextFieldHeight"]);

			Assert.Equal("Access denied. You must have Read access to Users to perform this action.",
				Message(_programs.SendInternal("POST", "/api/ui/personalpreferences", "{\"TimeZone\":\"Nowhere\"}", 403)));
		}
}
}
