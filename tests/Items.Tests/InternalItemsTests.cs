using System;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Backend.Tests;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Items.Tests
{
	/// <summary>Defects, requirements, releases and project tasks of InternalAPI (/api/ui/projects/{p}/...), in the trial's
	/// sample project: a login through the program, then the department session as the department switch leaves it.</summary>
	[Collection("Items")]
	public class InternalItemsTests
	{
		private readonly ItemsPrograms _programs;
		private readonly CookieContainer _cookies = new CookieContainer();
		private readonly int _userId;

		public InternalItemsTests(ItemsPrograms programs)
		{
			_programs = programs;
			var api = programs.InternalApi;
			Assert.Equal(200, api.Send("POST", "/api/auth/credentials", "{\"UserName\":\"" + programs.Account.Email + "\",\"Password\":\"" +
				programs.Account.Password + "\"}", null, cookies: _cookies).Status);
			var depts = api.Send("GET", "/api/login/depts", null, null, cookies: _cookies).Body;
			DeptSession.Select(api, _cookies, int.Parse(Regex.Match(depts, "\"DeptId\":(\\d+)").Groups[1].Value));
			_userId = int.Parse(Regex.Match(programs.SoapAuthenticationData, "<UserId>(\\d+)<").Groups[1].Value);
		}

		private JToken Send(string method, string path, string body, int status)
		{
			var reply = _programs.InternalApi.Send(method, "/api/ui/projects/" + _programs.ProjectId + path, body, null, cookies: _cookies);
			Assert.True(reply.Status == status, method + " " + path + ": " + reply);
			return string.IsNullOrEmpty(reply.Body) ? null : JToken.Parse(reply.Body);
		}

		private static string[] Titles(JToken list)
		{
			return list["Results"].Select(r => (string)r["Title"]).ToArray();
		}

		/// <summary>Three defects; a page of the filtered list sorted by title descending; one read and patched; a bulk
		/// update (assign a priority, prefix the titles), a bulk copy, a delete and a bulk delete; an unknown id gets the
		/// manager's not-found error and a % complete over 100 the validator's.</summary>
		[Fact]
		public void DefectsAreAddedListedUpdatedInBulkAndDeleted()
		{
			var ids = new[] { "Internal login fails", "Internal export hangs", "Internal typo" }
				.Select(t => (int)Send("POST", "/bugs", "{\"Title\":\"" + t + "\",\"StatusCode\":\"New\",\"PriorityCode\":\"1-Fix ASAP\",\"PctComplete\":10}", 200)["Id"])
				.ToArray();
			var filter = "?Filter=" + Uri.EscapeDataString("Title ~ 'Internal'");

			var page = Send("GET", "/bugs" + filter + "&Sorting=" + Uri.EscapeDataString("Title desc") + "&Limit=2", null, 200);
			Assert.Equal(3, (int)page["Metadata"]["ResultSet"]["Total"]);
			Assert.Equal(new[] { "Internal typo", "Internal login fails" }, Titles(page));

			Assert.Equal("1-Fix ASAP", (string)Send("GET", "/bugs/" + ids[1], null, 200)["PriorityCode"]);
			Assert.Equal("Active", (string)Send("PATCH", "/bugs/" + ids[1], "{\"Title\":\"Internal export hangs on big reports\",\"StatusCode\":\"Active\",\"PctComplete\":50}", 200)["StatusCode"]);

			var bulk = Send("POST", "/bugs/bulkupdate", "{\"Ids\":[" + ids[1] + "," + ids[2] + "],\"Rules\":[{\"Field\":\"PriorityCode\",\"Operation\":{\"Type\":\"Assign\",\"Value\":\"2-High\"}}," +
				"{\"Field\":\"Title\",\"Operation\":{\"Type\":\"Prefix\",\"Value\":\"[UI] \"}}]}", 200);
			Assert.Equal(2, (int)bulk["Succeeded"]["Count"]);
			var updated = Send("GET", "/bugs/" + ids[2], null, 200);
			Assert.Equal("[UI] Internal typo", (string)updated["Title"]);
			Assert.Equal("2-High", (string)updated["PriorityCode"]);
			Send("POST", "/bugs/bulkcopy", "{\"Ids\":[" + ids[2] + "],\"Rules\":[{\"Field\":\"Title\",\"Operation\":{\"Type\":\"Prefix\",\"Value\":\"Copy of \"}}]}", 200);

			Send("DELETE", "/bugs/" + ids[0], null, 204);
			Assert.Equal(1, (int)Send("POST", "/bugs/bulkdelete", "{\"Ids\":[" + ids[1] + "]}", 200)["Succeeded"]["Count"]);
			var left = Send("GET", "/bugs" + filter + "&Sorting=Title", null, 200);
			Assert.Equal(new[] { "Copy of [UI] Internal typo", "[UI] Internal typo" }, Titles(left));
			foreach (var id in left["Results"].Select(r => (int)r["Id"])) Send("DELETE", "/bugs/" + id, null, 204);

			Assert.Equal("The entity Bug with the ID " + ids[0] + " was not found.", (string)Send("GET", "/bugs/" + ids[0], null, 404)["errors"][0]["message"]);
			Assert.Equal("The value specified in the % Complete field must be an integer between 0 and 100.",
				(string)Send("POST", "/bugs", "{\"Title\":\"Internal x\",\"StatusCode\":\"New\",\"PctComplete\":150}", 400)["errors"][0]["message"]);
		}

		/// <summary>Three requirements; a page of the filtered list sorted by title descending; one read and patched; a bulk
		/// update of the keywords, a bulk copy, a delete and a bulk delete; an unknown id gets the not-found error and a %
		/// complete over 100 the validator's.</summary>
		[Fact]
		public void RequirementsAreAddedListedUpdatedInBulkAndDeleted()
		{
			var ids = new[] { "Internal req: login", "Internal req: export", "Internal req: totals" }
				.Select(t => (int)Send("POST", "/functionalspecs", "{\"Title\":\"" + t + "\",\"StatusCode\":\"Active\",\"IsActive\":true,\"EstHrs\":3}", 200)["Id"])
				.ToArray();
			var filter = "?Filter=" + Uri.EscapeDataString("Title ~ 'Internal req:'");

			var page = Send("GET", "/functionalspecs" + filter + "&Sorting=" + Uri.EscapeDataString("Title desc") + "&Limit=2", null, 200);
			Assert.Equal(3, (int)page["Metadata"]["ResultSet"]["Total"]);
			Assert.Equal(new[] { "Internal req: totals", "Internal req: login" }, Titles(page));

			Assert.Equal(3m, (decimal)Send("GET", "/functionalspecs/" + ids[1], null, 200)["EstHrs"]);
			var patched = Send("PATCH", "/functionalspecs/" + ids[1], "{\"Title\":\"Internal req: export to PDF\",\"StatusCode\":\"On Hold\"}", 200);
			Assert.Equal("On Hold", (string)patched["StatusCode"]);
			Assert.Equal(2, (int)Send("POST", "/functionalspecs/bulkupdate", "{\"Ids\":[" + ids[1] + "," + ids[2] + "],\"Rules\":[{\"Field\":\"Keywords\"," +
				"\"Operation\":{\"Type\":\"Assign\",\"Value\":\"bulk\"}}]}", 200)["Succeeded"]["Count"]);
			Send("POST", "/functionalspecs/bulkcopy", "{\"Ids\":[" + ids[2] + "],\"Rules\":[{\"Field\":\"Title\",\"Operation\":{\"Type\":\"Prefix\",\"Value\":\"Copy of \"}}]}", 200);

			Send("DELETE", "/functionalspecs/" + ids[0], null, 204);
			Send("POST", "/functionalspecs/bulkdelete", "{\"Ids\":[" + ids[1] + "]}", 200);
			var left = Send("GET", "/functionalspecs" + filter + "&Sorting=Title", null, 200);
			Assert.Equal(new[] { "Copy of Internal req: totals", "Internal req: totals" }, Titles(left));
			Assert.All(left["Results"], r => Assert.Equal("bulk", (string)r["Keywords"]));
			foreach (var id in left["Results"].Select(r => (int)r["Id"])) Send("DELETE", "/functionalspecs/" + id, null, 204);

			Assert.Equal("The entity FunctionalSpec with the ID " + ids[0] + " was not found.", (string)Send("GET", "/functionalspecs/" + ids[0], null, 404)["errors"][0]["message"]);
			Assert.Equal("The value specified in the % Complete field must be an integer between 0 and 100.",
				(string)Send("POST", "/functionalspecs", "{\"Title\":\"Internal x\",\"StatusCode\":\"Active\",\"PctComplete\":150}", 400)["errors"][0]["message"]);
		}

		/// <summary>On defects: a Text custom field 4, whose values defects keep in their own row, set on two defects
		/// (InternalAPI echoes it), read back and filtered on; the field without a size gets the validator's error.</summary>
		[Fact]
		public void ADefectCustomValueUpToTenIsReadBackAndFilteredOn()
		{
			Assert.Equal("'Field Size' must be between 1 and 20000. You entered 0.", (string)Send("POST", "/bugs/customfields",
				"{\"FieldNumber\":4,\"FieldName\":\"Shift\",\"FieldType\":\"Text\"}", 400)["errors"][0]["message"]);
			Send("POST", "/bugs/customfields", "{\"FieldNumber\":4,\"FieldName\":\"Shift\",\"FieldType\":\"Text\",\"FieldSize\":50}", 200);
			var ids = new[] { "Shift: galley leak", "Shift: hold leak" }
				.Select(t => (int)Send("POST", "/bugs", "{\"Title\":\"" + t + "\",\"StatusCode\":\"New\"}", 200)["Id"])
				.ToArray();
			Send("PATCH", "/bugs/" + ids[0], "{\"Custom4\":\"night shift\"}", 200);
			Send("PATCH", "/bugs/" + ids[1], "{\"Custom4\":\"day shift\"}", 200);

			Assert.Equal("night shift", (string)Send("GET", "/bugs/" + ids[0], null, 200)["Custom4"]);
			var found = Send("GET", "/bugs?Filter=" + Uri.EscapeDataString("Custom4 = 'night shift'"), null, 200)["Results"];
			Assert.Equal(new[] { ids[0] }, found.Select(d => (int)d["Id"]).ToArray());
			foreach (var id in ids) Send("DELETE", "/bugs/" + id, null, 204);
		}

		/// <summary>On requirements: a Look Up custom field 14, whose values live in CustomFieldValues, set to "Stern" on
		/// one requirement and "Bow" on another, read back and filtered on.</summary>
		[Fact]
		public void ARequirementCustomValueAboveTenIsReadBackAndFilteredOn()
		{
			Send("POST", "/functionalspecs/customfields", "{\"FieldNumber\":14,\"FieldName\":\"Hull zone\",\"FieldType\":\"Look Up\",\"Values\":\"Stern\\nBow\"}", 200);
			var ids = new[] { "Hull: plating", "Hull: thruster" }
				.Select(t => (int)Send("POST", "/functionalspecs", "{\"Title\":\"" + t + "\",\"StatusCode\":\"Active\",\"IsActive\":true}", 200)["Id"])
				.ToArray();
			Send("PATCH", "/functionalspecs/" + ids[0], "{\"Custom14\":\"Stern\"}", 200);
			Send("PATCH", "/functionalspecs/" + ids[1], "{\"Custom14\":\"Bow\"}", 200);

			Assert.Equal("Stern", (string)JObject.Parse((string)Send("GET", "/functionalspecs/" + ids[0], null, 200)["Custom14"])["Value"]);
			var found = Send("GET", "/functionalspecs?Filter=" + Uri.EscapeDataString("Custom14 = 'Bow'"), null, 200)["Results"];
			Assert.Equal(new[] { ids[1] }, found.Select(r => (int)r["Id"]).ToArray());
			foreach (var id in ids) Send("DELETE", "/functionalspecs/" + id, null, 204);
		}

		/// <summary>Releases: two releases and an iteration of the first; a page of the root releases matching a filter,
		/// sorted by title descending, with their iterations; the first's iterations; one patched, a bulk update of the
		/// descriptions and a delete; an unknown id gets the not-found error and an unknown release type the manager's.</summary>
		[Fact]
		public void ReleasesAreAddedListedUpdatedAndDeleted()
		{
			const string dates = "\"StatusCode\":\"Active\",\"IsActive\":true,\"EstStartDate\":\"2027-01-04T00:00:00Z\",\"EstFinishDate\":\"2027-03-31T00:00:00Z\"";
			var first = (int)Send("POST", "/releases", "{\"Title\":\"Internal release 1\",\"ReleaseType\":\"Release\"," + dates + "}", 200)["Id"];
			var second = (int)Send("POST", "/releases", "{\"Title\":\"Internal release 2\",\"ReleaseType\":\"Release\"," + dates + "}", 200)["Id"];
			var sprint = Send("POST", "/releases/" + first + "/children", "{\"Title\":\"Internal sprint 1\",\"ReleaseType\":\"Iteration\"," + dates + "}", 200);
			Assert.Equal("Internal release 1 / Internal sprint 1", (string)sprint["FullReleaseName"]);

			var page = Send("GET", "/releases?Filter=" + Uri.EscapeDataString("Title ~ 'Internal '") + "&Sorting=" + Uri.EscapeDataString("Title desc") + "&Limit=5", null, 200);
			Assert.Equal(2, (int)page["Metadata"]["ResultSet"]["Total"]);
			Assert.Equal(new[] { "Internal release 2", "Internal release 1" }, Titles(page));
			Assert.Equal("Internal sprint 1", (string)page["Results"][1]["Children"][0]["Title"]);
			Assert.Equal(new[] { "Internal release 1", "Internal sprint 1" }, Send("GET", "/releases/" + first + "/iterations", null, 200)["Items"].Select(i => (string)i["Caption"]).ToArray());
			Assert.Equal(1, (int)Send("GET", "/releases/" + first, null, 200)["NbrIterations"]);

			Assert.Equal("Internal release 2 GA", (string)Send("PATCH", "/releases/" + second, "{\"Title\":\"Internal release 2 GA\",\"ReleaseType\":\"Release\",\"StatusCode\":\"Closed\"}", 200)["Title"]);
			Send("POST", "/releases/bulkupdate", "{\"Ids\":[" + first + "," + second + "],\"Rules\":[{\"Field\":\"Description\",\"Operation\":{\"Type\":\"Assign\",\"Value\":\"Planned\"}}]}", 200);
			Assert.Equal("Planned", (string)Send("GET", "/releases/" + first, null, 200)["Description"]);
			Send("DELETE", "/releases/" + second, null, 204);
			Send("DELETE", "/releases/" + (int)sprint["Id"], null, 204);
			Send("DELETE", "/releases/" + first, null, 204);

			Assert.Equal("The entity Release with the ID " + second + " was not found.", (string)Send("GET", "/releases/" + second, null, 404)["errors"][0]["message"]);
			Assert.Equal("Invalid release type 'Milestone'", (string)Send("POST", "/releases", "{\"Title\":\"M1\",\"ReleaseType\":\"Milestone\"," + dates + "}", 400)["errors"][0]["message"]);
		}

		/// <summary>Project tasks, work hours and the team task board: three tasks; a filtered page sorted by title
		/// descending; one read and patched; hours worked on it added one by one and in bulk, listed by the hours
		/// descending, patched and deleted; the board's columns by % complete; a bulk delete and a delete; unknown ids get
		/// the not-found errors and a board call without its entity and status the validator's.</summary>
		[Fact]
		public void ProjectTasksWorkHoursAndTheTaskBoard()
		{
			var ids = new[] { "Internal task: alpha", "Internal task: beta", "Internal task: gamma" }
				.Select((t, i) => (int)Send("POST", "/projecttasks", "{\"Title\":\"" + t + "\",\"StatusCode\":\"Active\",\"PriorityCode\":\"1-High\",\"EstHrs\":8," +
					"\"PctComplete\":" + i * 50 + "}", 200)["Id"])
				.ToArray();
			var page = Send("GET", "/projecttasks?Filter=" + Uri.EscapeDataString("Title ~ 'Internal task:'") + "&Sorting=" + Uri.EscapeDataString("Title desc") + "&Limit=2", null, 200);
			Assert.Equal(3, (int)page["Metadata"]["ResultSet"]["Total"]);
			Assert.Equal(new[] { "Internal task: gamma", "Internal task: beta" }, Titles(page));
			Assert.Equal(8m, (decimal)Send("GET", "/projecttasks/" + ids[1], null, 200)["EstHrs"]);
			Assert.Equal("On Hold", (string)Send("PATCH", "/projecttasks/" + ids[1], "{\"Title\":\"Internal task: beta again\",\"StatusCode\":\"On Hold\"}", 200)["StatusCode"]);

			Func<decimal, string, string> hours = (h, day) => "{\"FKId\":" + ids[1] + ",\"EntityCode\":\"ProjectTasks\",\"HrsWorked\":" + h + ",\"RemainingHours\":1," +
				"\"DateWorked\":\"2026-11-" + day + "T00:00:00Z\",\"Description\":\"worked\",\"UserId\":" + _userId + "}";
			var hour = Send("POST", "/workhours", hours(1.5m, "02"), 200);
			Assert.Equal("Internal task: beta again", (string)hour["Title"]);
			Send("POST", "/workhours/bulkadd", "{\"Items\":[" + hours(4, "03") + "," + hours(0.5m, "04") + "]}", 200);
			var worked = Send("GET", "/workhours?EntityCode=ProjectTasks&UserId=" + _userId + "&StartDate=2026-11-01&EndDate=2026-11-30&Sorting=" +
				Uri.EscapeDataString("HrsWorked desc"), null, 200);
			Assert.Equal(new[] { 4m, 1.5m, 0.5m }, worked["Results"].Select(r => (decimal)r["HrsWorked"]).ToArray());
			Assert.Equal(2m, (decimal)Send("PATCH", "/workhours/" + (int)hour["Id"], "{\"HrsWorked\":2,\"Description\":\"fixed\"}", 200)["HrsWorked"]);
			Send("DELETE", "/workhours/" + (int)hour["Id"], null, 204);
			Assert.Equal("The entity WorkHour with the ID " + (int)hour["Id"] + " was not found.", (string)Send("GET", "/workhours/" + (int)hour["Id"], null, 404)["errors"][0]["message"]);

			Func<string, string[]> board = status => Titles(Send("GET", "/teamtaskboard?EntityCode=ProjectTasks&Status=" + status, null, 200))
				.Where(t => t.StartsWith("Internal task:")).ToArray();
			Assert.Equal(new[] { "Internal task: alpha" }, board("todo"));
			Assert.Equal(new[] { "Internal task: beta again" }, board("inprogress"));
			Assert.Equal(new[] { "Internal task: gamma" }, board("done"));
			Assert.Equal(2, Send("GET", "/teamtaskboard", null, 400)["errors"].Count());

			Send("POST", "/projecttasks/bulkdelete", "{\"Ids\":[" + ids[2] + "]}", 200);
			Send("DELETE", "/projecttasks/" + ids[0], null, 204);
			Send("DELETE", "/projecttasks/" + ids[1], null, 204);
			Assert.Equal("The entity ProjectTask with the ID " + ids[0] + " was not found.", (string)Send("GET", "/projecttasks/" + ids[0], null, 404)["errors"][0]["message"]);
			Assert.Equal(404, _programs.InternalApi.Send("GET", "/api/ui/projects/" + _programs.ProjectId + "/projecttasks/" + ids[2], null, null, cookies: _cookies).Status);
		}
	}
}
