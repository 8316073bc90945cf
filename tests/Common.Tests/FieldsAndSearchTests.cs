/*
 * Tests the department's lists, defect fields, search, grouping, recent items and SOAP custom
 * fields through the shared CommonPrograms fixture of the "Common" collection. JSON bodies are
 * built by string concatenation and read back as JToken, while SOAP replies come back as XDocument
 * and are matched by element local name, so namespaces never matter. Random eight-character
 * suffixes keep list names and search keywords apart from other tests. The SOAP tests use fixed
 * custom field numbers 21 to 24 of defects, so no two tests here reuse the same number.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Common.Tests
{
	/// <summary>Item lists, choice lists and edit fields, grid, search, group-by fields, keyword search and recent
	/// items through InternalAPI in the account's session; custom fields, choice lists and preferences through the
	/// SOAP API.</summary>
	[Collection("Common")]
	public class FieldsAndSearchTests
	{
		private readonly CommonPrograms _programs;

		public FieldsAndSearchTests(CommonPrograms programs)
		{
			_programs = programs;
		}

		/// <summary>
		/// Base path of the department's defect endpoints, on which every defect call in these
		/// tests builds.
		/// </summary>
		private string Bugs { get { return _programs.UiProject + "/bugs"; } }

		/// <summary>
		/// Reads the first error's message; a reply with no "errors" array throws an exception
		/// rather than failing an assertion.
		/// </summary>
		private static string Message(JToken reply)
		{
			return (string)reply["errors"][0]["message"];
		}

		/// <summary>
		/// Keeps the server's order, so comparing the result with an array also checks that order;
		/// a missing property gives null.
		/// </summary>
		private static string[] Values(JToken items, string name)
		{
			return items.Select(i => (string)i[name]).ToArray();
		}

		/// <summary>An item list of the department with three entries and an alert, a defect choice list changed and
		/// read back in its edit field; a list that would take a module's name gets the rule's error.</summary>
		[Fact]
		public void AnItemListWithEntriesAndAChoiceListAreMadeAndReadBack()
		{
			// The "N" format gives 32 hex digits without hyphens, and the first eight make the
			// name unique, e.g. "Devices 3f2a9c1b".
			var name = "Devices " + Guid.NewGuid().ToString("N").Substring(0, 8);
			var list = _programs.SendInternal("POST", _programs.UiProject + "/listmanager", "{\"ListName\":\"" + name +
				"\",\"Description\":\"Phones and tablets\",\"ListDataSeparatedBy\":\"ProjectSpecific\"}", 200);
			Assert.Equal(name, (string)list["ListName"]);
			// The list's type code is expected to be its name with spaces removed, e.g.
			// "Devices3f2a9c1b"; the alert lookup below relies on the same code.
			Assert.Equal(name.Replace(" ", ""), (string)list["ListTypeCode"]);
			// ListDataSeparatedBy arrives as a JSON string holding an object, so it is parsed a
			// second time to read its Caption.
			Assert.Equal("Project Specific", (string)JObject.Parse((string)list["ListDataSeparatedBy"])["Caption"]);

			var entries = _programs.UiProject + "/lists/" + (int)list["Id"];
			Assert.Equal(name, (string)_programs.SendInternal("GET", entries + "/choicelist/config", null, 200)["EntityName"]);
			// Each entry holds two fields split at '|': "Pixel 8|Android" becomes Field1 "Pixel 8"
			// and Field2 "Android".
			foreach (var device in new[] { "Pixel 8|Android", "iPhone 15|iOS", "Galaxy Tab|Android" })
				_programs.SendInternal("POST", entries, "{\"Field1\":\"" + device.Split('|')[0] + "\",\"Field2\":\"" + device.Split('|')[1] + "\"}", 200);
			var all = _programs.SendInternal("POST", entries + "/getall", "{}", 200)["Results"];
			// The expected arrays assume getall returns the entries in the order they were posted.
			Assert.Equal(new[] { "Pixel 8", "iPhone 15", "Galaxy Tab" }, Values(all, "Field1"));
			Assert.Equal(new[] { "Android", "iOS", "Android" }, Values(all, "Field2"));

			var alerts = _programs.UiProject + "/listmanager/" + (int)list["Id"] + "/listalerts";
			_programs.SendInternal("POST", alerts, "{\"Title\":\"New device\",\"EventRule\":\"NewItem\",\"AlertMessage\":\"A device was added\"}", 200);
			// Alerts of every list come back together, so Single picks this list's one by type
			// code and fails on none or several.
			var alert = _programs.SendInternal("GET", alerts, null, 200)["Results"].Single(a => (string)a["ListTypeCode"] == name.Replace(" ", ""));
			Assert.Equal("New device", (string)alert["Title"]);

			// With Sort set, the combobox is expected to start with an empty value and then list
			// "Login" before "Reports".
			_programs.SendInternal("PATCH", Bugs + "/choicelist", "{\"Items\":[{\"Name\":\"BugModule\",\"Values\":[\"Reports\",\"Login\"],\"Sort\":true}]}", 204);
			Assert.Equal(new[] { "", "Login", "Reports" }, Values(_programs.SendInternal("GET", Bugs + "/editfields/ModuleCode/combobox", null, 200)["Items"], "Value"));

			// "Bugs" matches a module's name, so the list manager refuses it.
			Assert.Equal("The list name is unavailable. Please go back and choose another list name.",
				Message(_programs.SendInternal("POST", _programs.UiProject + "/listmanager", "{\"ListName\":\"Bugs\"}", 400)));
		}

		/// <summary>Two defects found by keyword (title, notes, ids), grouped by status within the search, and listed
		/// as the user's recent and recently created items; a keyword that does not fit a number field gets the helper's
		/// error.</summary>
		[Fact]
		public void DefectsAreFoundGroupedAndListedAsRecent()
		{
			// The tag marks this run's defects, so title searches and groupings count only these
			// two.
			var tag = "Kw" + Guid.NewGuid().ToString("N").Substring(0, 8);
			var first = (int)_programs.SendInternal("POST", Bugs, "{\"Title\":\"" + tag + " login fails\",\"StatusCode\":\"New\"}", 200)["Id"];
			var second = (int)_programs.SendInternal("POST", Bugs, "{\"Title\":\"" + tag + " logout hangs\",\"StatusCode\":\"Active\"}", 200)["Id"];
			_programs.SendInternal("POST", Bugs + "/" + second + "/notes", "{\"Description\":\"Hangs after the " + tag + " timeout\"}", 200);
			// Updating the first defect after the second was created is why "recent" puts first
			// before second while "recentcreated" puts second first.
			_programs.SendInternal("PATCH", Bugs + "/" + first, "{\"PriorityCode\":\"1-Fix ASAP\"}", 200);

			Assert.Equal("Title", (string)_programs.SendInternal("GET", Bugs + "/gridfields/Title", null, 200)["Caption"]);
			Assert.Contains("StatusCode", Values(_programs.SendInternal("GET", Bugs + "/groupfields", null, 200)["Results"], "Name"));
			Assert.Contains("Notes", Values(_programs.SendInternal("GET", Bugs + "/searchfields/combobox", null, 200)["Items"], "Value"));

			// The query string is appended as given, hence the literal %20 for spaces; the result
			// keeps the server's order.
			Func<string, int[]> search = q => _programs.SendInternal("GET", Bugs + "?" + q, null, 200)["Results"].Select(d => (int)d["Id"]).ToArray();
			Assert.Equal(new[] { first }, search("SearchWhere=Title&SearchWhat=" + tag + "%20login"));
			// The uppercased tag and word check that notes search ignores case.
			Assert.Equal(new[] { second }, search("SearchWhere=Notes&SearchWhat=" + tag.ToUpper() + "%20TIMEOUT"));
			Assert.Equal(new[] { first, second }, search("SearchWhere=Ids&SearchWhat=" + first + "," + second));

			var groups = _programs.SendInternal("GET", Bugs + "/groupingvalues?FieldName1=StatusCode&SearchWhere=Title&SearchWhat=" + tag, null, 200)["Results"];
			// Pairs are sorted before comparing so the server's group order does not matter; each
			// status holds one defect.
			Assert.Equal(new[] { "Active:1", "New:1" }, groups.Select(g => (string)g["Value"] + ":" + (int)g["Count"]).OrderBy(x => x).ToArray());

			Assert.Equal(new[] { first, second }, _programs.SendInternal("GET", Bugs + "/recent", null, 200)["Results"].Take(2).Select(d => (int)d["Id"]).ToArray());
			Assert.Equal(new[] { second, first }, _programs.SendInternal("GET", Bugs + "/recentcreated", null, 200)["Results"].Take(2).Select(d => (int)d["Id"]).ToArray());

			// NbrNotes is a number field, so the text keyword cannot be converted.
			Assert.Equal("'many' is a wrong value type for the field 'NbrNotes'.", Message(_programs.SendInternal("GET", Bugs + "?SearchWhere=NbrNotes&SearchWhat=many", null, 400)));
		}

		/// <summary>
		/// Returns the text of every element with that local name, in document order.
		/// </summary>
		private static string[] Texts(XDocument reply, string name)
		{
			return reply.Descendants().Where(e => e.Name.LocalName == name).Select(e => e.Value).ToArray();
		}

		/// <summary>Two custom fields of defects added and loaded, the defects' choice lists with their values, a
		/// choice-list field whose list gets its values through LookUps_Update, a project preference stored and read back; a
		/// choice list value with a backslash and an empty preference get the service's faults.</summary>
		[Fact]
		public void SoapCustomFieldsChoiceListsAndPreferences()
		{
			// Builds one defect custom field with size 50, not required; number, name and type are
			// spliced in unescaped.
			Func<int, string, string, string> field = (number, name, type) => "<CustomField><EntityCode>Bugs</EntityCode><CustomFieldNbr>" + number +
				"</CustomFieldNbr><FieldName>" + name + "</FieldName><FieldType>" + type + "</FieldType><FieldSize>50</FieldSize><IsRequired>N</IsRequired></CustomField>";
			// A result of "0" is taken as a failed add.
			Assert.NotEqual("0", Texts(_programs.CallSoap("CustomFields_Add", field(21, "Build", "Text")), "CustomFields_AddResult").Single());
			Assert.NotEqual("0", Texts(_programs.CallSoap("CustomFields_Add", field(22, "Verified", "Yes / No")), "CustomFields_AddResult").Single());
			// Maps field name to type; ToDictionary throws if two loaded fields share a name.
			var fields = _programs.CallSoap("CustomFields_Load", "<Entity>Bugs</Entity>").Descendants().Where(e => e.Name.LocalName == "CustomField")
				.ToDictionary(e => e.Elements().Single(x => x.Name.LocalName == "FieldName").Value, e => e.Elements().Single(x => x.Name.LocalName == "FieldType").Value);
			Assert.Equal("Text", fields["Build"]);
			Assert.Equal("Yes / No", fields["Verified"]);

			var status = _programs.CallSoap("LookUps_Load", "<Entity>Bugs</Entity>").Descendants().Where(e => e.Name.LocalName == "LookUp")
				.Single(l => l.Elements().Single(x => x.Name.LocalName == "Type").Value == "BugStatus");
			Assert.Equal("Defect Status", status.Elements().Single(x => x.Name.LocalName == "Description").Value);
			// Status values are sorted before comparing, so only the set is checked, unlike the
			// browser list below.
			Assert.Equal(new[] { "Active", "Closed", "Committee", "New", "Resolved" }, status.Descendants().Where(e => e.Name.LocalName == "string").Select(e => e.Value).OrderBy(x => x).ToArray());

			// A "Look Up" field numbered 23 gets a list named "Bugs-Custom23", which
			// LookUps_Update then fills.
			Assert.NotEqual("0", Texts(_programs.CallSoap("CustomFields_Add", field(23, "Browser", "Look Up")), "CustomFields_AddResult").Single());
			_programs.CallSoap("LookUps_Update", "<Entity>Bugs</Entity><LookUp><Type>Bugs-Custom23</Type><Values><string>Firefox</string><string>Chrome</string></Values></LookUp>");
			var browser = _programs.CallSoap("LookUps_Load", "<Entity>Bugs</Entity>").Descendants().Where(e => e.Name.LocalName == "LookUp")
				.Single(l => l.Elements().Single(x => x.Name.LocalName == "Type").Value == "Bugs-Custom23");
			// Order is kept here: Firefox before Chrome, as given to LookUps_Update.
			Assert.Equal(new[] { "Firefox", "Chrome" }, browser.Descendants().Where(e => e.Name.LocalName == "string").Select(e => e.Value).ToArray());

			_programs.CallSoap("Preferences_ProjPreferenceAdd", "<Preference><Code>SoapBuildPrefix</Code><Value>rel-</Value></Preference>");
			Assert.Equal("rel-", Texts(_programs.CallSoap("Preferences_GetProjPreferenceByCode", "<Code>SoapBuildPrefix</Code>"), "Preferences_GetProjPreferenceByCodeResult").Single());

			// Faults are found by searching the whole reply text, since no result element is read.
			Assert.Contains("cannot include \\", _programs.CallSoap("LookUps_Update", "<Entity>Bugs</Entity><LookUp><Type>BugModule</Type><Values><string>A\\B</string></Values></LookUp>").ToString());
			Assert.Contains("'Value' is required but is missing", _programs.CallSoap("Preferences_ProjPreferenceAdd", "<Preference><Code>SoapEmpty</Code><Value></Value></Preference>").ToString());
		}

		/// <summary>Choice-list values given again for an existing choice-list field of the same type replace its list.</summary>
		[Fact]
		public void SoapChoiceListValuesAddedToAnExistingChoiceListFieldAreStored()
		{
			// The same field XML is sent by both calls; only the appended values differ.
			var field = "<CustomField><EntityCode>Bugs</EntityCode><CustomFieldNbr>24</CustomFieldNbr><FieldName>Device</FieldName><FieldType>Look Up" +
				"</FieldType><FieldSize>50</FieldSize><IsRequired>N</IsRequired></CustomField>";
			_programs.CallSoap("CustomFields_AddLookUp", field + "<LookUpsValues>Phone</LookUpsValues>");
			// Values are newline-separated; the list afterwards must be exactly Phone and Tablet,
			// with no second Phone.
			_programs.CallSoap("CustomFields_AddLookUp", field + "<LookUpsValues>Phone\nTablet</LookUpsValues>");
			var device = _programs.CallSoap("LookUps_Load", "<Entity>Bugs</Entity>").Descendants().Where(e => e.Name.LocalName == "LookUp")
				.Single(l => l.Elements().Single(x => x.Name.LocalName == "Type").Value == "Bugs-Custom24");
			Assert.Equal(new[] { "Phone", "Tablet" }, device.Descendants().Where(e => e.Name.LocalName == "string").Select(e => e.Value).ToArray());
		}
	}
}
