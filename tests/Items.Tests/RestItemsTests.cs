/*
 * Tests defects, requirements, releases and agile tasks through the public REST API with basic
 * authentication, in the sample project. Each test adds three items of one kind and checks paging,
 * filters and search. It then reads, replaces, patches and deletes items, and finally checks the
 * error reply for bad input. Send checks the status and parses the JSON reply; Titles extracts the
 * titles from a list reply. The totals asserted on list pages count every item of that kind in the
 * project.
 */
using System.Linq;
using Backend.Tests;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Items.Tests
{
	/// <summary>Defects, requirements, releases and agile tasks of the public REST API, in the trial's sample project.</summary>
	[Collection("Items")]
	public class RestItemsTests
	{
		private readonly ItemsPrograms _programs;

		public RestItemsTests(ItemsPrograms programs)
		{
			_programs = programs;
		}

		/// <summary>
		/// There is no cookie session here: each request carries the account's basic-auth
		/// credentials, and the path is sent as given.
		/// </summary>
		private JToken Send(string method, string path, string body, int status)
		{
			var reply = _programs.RestApi.Send(method, path, body, _programs.Account.BasicAuth);
			Assert.True(reply.Status == status, method + " " + path + ": " + reply);
			return string.IsNullOrEmpty(reply.Body) ? null : JToken.Parse(reply.Body);
		}

		/// <summary>
		/// List replies nest their rows under results; the metadata block next to it holds the
		/// total.
		/// </summary>
		private static string[] Titles(JToken list)
		{
			return list["results"].Select(r => (string)r["title"]).ToArray();
		}

		/// <summary>Three defects; a page of the list, a filter on the list and a search; one read, patched (status
		/// only), replaced and deleted; an empty title gets the validator's error and a bad status the project's.</summary>
		[Fact]
		public void DefectsAreAddedListedSearchedUpdatedAndDeleted()
		{
			var defects = "/api/v1/projects/" + _programs.ProjectId + "/defects";
			// Status and priority are set on create, so the later reads and updates have values to
			// keep or clear.
			var ids = new[] { "Login rejects a valid password", "Report export hangs", "Typo on the dashboard" }
				.Select(t => (int)Send("POST", defects, "{\"title\":\"" + t + "\",\"status\":\"New\",\"priority_code\":\"1-Fix ASAP\"}", 200)["id"])
				.ToArray();

			// offset=1 skips the first of the three and limit=2 takes the next two, so the page
			// holds the second and third defects. total still counts all three.
			var page = Send("GET", defects + "?limit=2&offset=1", null, 200);
			Assert.Equal(3, (int)page["metadata"]["result_set"]["total"]);
			Assert.Equal(new[] { "Report export hangs", "Typo on the dashboard" }, Titles(page));
			// The ~ filter keeps only titles that contain 'export', which here is the second
			// defect.
			Assert.Equal(new[] { "Report export hangs" }, Titles(Send("GET", defects + "?filter=" + System.Uri.EscapeDataString("Title ~ 'export'"), null, 200)));
			// The search sends its filter in the body. !~ drops "Typo on the dashboard" and leaves
			// the other two New defects.
			Assert.Equal(new[] { "Login rejects a valid password", "Report export hangs" },
				Titles(Send("POST", defects + "/search", "{\"filter\":\"Status = 'New' and Title !~ 'Typo'\"}", 200)));

			Assert.Equal("1-Fix ASAP", (string)Send("GET", defects + "/" + ids[1], null, 200)["priority_code"]);
			// PATCH sends only the status, so the title comes back unchanged.
			var patched = Send("PATCH", defects + "/" + ids[1], "{\"status\":\"Active\"}", 200);
			Assert.Equal("Active", (string)patched["status"]);
			Assert.Equal("Report export hangs", (string)patched["title"]);
			// PUT replaces the whole defect, so priority_code, which was not sent, comes back
			// null.
			var replaced = Send("PUT", defects + "/" + ids[2], "{\"title\":\"Typo on the dashboard header\",\"status\":\"Resolved\"}", 200);
			Assert.Equal("Resolved", (string)replaced["status"]);
			Assert.Null(replaced["priority_code"]);

			Send("DELETE", defects + "/" + ids[0], null, 200);
			// A read after the delete gets 404, with a not-found message in the body.
			Assert.Contains("was not found", Send("GET", defects + "/" + ids[0], null, 404).ToString());
			// A title of one space counts as empty for the validator (400). An unknown status is
			// answered with 500 and the status-code message.
			Assert.Equal("The Title field must not be empty", (string)Send("POST", defects, "{\"title\":\" \",\"status\":\"New\"}", 400)["errors"][0]["message"]);
			Assert.Equal("Invalid Status Code ('Nonsense'), please try again.",
				(string)Send("POST", defects, "{\"title\":\"x\",\"status\":\"Nonsense\"}", 500)["errors"][0]["message"]);
		}

		/// <summary>Three requirements; a page, a search; one read, replaced, patched (title only) and deleted; an
		/// empty title gets the validator's error.</summary>
		[Fact]
		public void RequirementsAreAddedListedSearchedUpdatedAndDeleted()
		{
			var requirements = "/api/v1/projects/" + _programs.ProjectId + "/requirements";
			var ids = new[] { "User can reset the password", "Report exports to PDF", "Dashboard shows totals" }
				.Select(t => (int)Send("POST", requirements, "{\"title\":\"" + t + "\",\"status\":\"Active\",\"active\":true,\"keywords\":\"trial\"}", 200)["id"])
				.ToArray();

			// No offset, so the page holds the first two requirements in creation order.
			var page = Send("GET", requirements + "?limit=2", null, 200);
			Assert.Equal(3, (int)page["metadata"]["result_set"]["total"]);
			Assert.Equal(new[] { "User can reset the password", "Report exports to PDF" }, Titles(page));
			Assert.Equal(new[] { "Report exports to PDF" }, Titles(Send("POST", requirements + "/search", "{\"filter\":\"Title ~ 'PDF'\"}", 200)));

			Assert.True((bool)Send("GET", requirements + "/" + ids[1], null, 200)["active"]);
			// PUT sends the full record and moves the status to On Hold.
			Assert.Equal("On Hold", (string)Send("PUT", requirements + "/" + ids[1], "{\"title\":\"Report exports to PDF and CSV\",\"status\":\"On Hold\",\"active\":true}", 200)["status"]);
			// PATCH sends only the title; the keywords set on create stay "trial".
			var patched = Send("PATCH", requirements + "/" + ids[2], "{\"title\":\"Dashboard shows weekly totals\"}", 200);
			Assert.Equal("Dashboard shows weekly totals", (string)patched["title"]);
			Assert.Equal("trial", (string)patched["keywords"]);

			Send("DELETE", requirements + "/" + ids[0], null, 200);
			Send("GET", requirements + "/" + ids[0], null, 404);
			// An empty title gets the same validator message as the blank title used for defects.
			Assert.Equal("The Title field must not be empty", (string)Send("POST", requirements, "{\"title\":\"\",\"status\":\"Active\"}", 400)["errors"][0]["message"]);
		}

		/// <summary>Two releases and an iteration of the first; a page, a search by type; one read, replaced,
		/// patched (description only) and deleted; a release type the API does not know gets the validator's error.</summary>
		[Fact]
		public void ReleasesAreAddedListedSearchedUpdatedAndDeleted()
		{
			var releases = "/api/v1/projects/" + _programs.ProjectId + "/releases";
			// Status, active flag and estimated dates shared by every release body, so all creates
			// and the PUT send the same schedule.
			const string dates = "\"status_code\":\"Active\",\"is_active\":true,\"est_start_date\":\"2027-01-04\",\"est_finish_date\":\"2027-03-31\"";
			var first = (int)Send("POST", releases, "{\"title\":\"Release 1.0\",\"release_type\":\"Release\"," + dates + "}", 200)["id"];
			var second = (int)Send("POST", releases, "{\"title\":\"Release 2.0\",\"release_type\":\"Release\"," + dates + "}", 200)["id"];
			// parent_id puts the iteration under the first release, and the reply echoes it back.
			var sprint = Send("POST", releases, "{\"title\":\"Sprint 1\",\"release_type\":\"Iteration\",\"parent_id\":" + first + "," + dates + "}", 200);
			Assert.Equal(first, (int)sprint["parent_id"]);

			// offset=1 and limit=2 skip Release 1.0 and return Release 2.0 and Sprint 1; total
			// counts all three.
			var page = Send("GET", releases + "?limit=2&offset=1", null, 200);
			Assert.Equal(3, (int)page["metadata"]["result_set"]["total"]);
			Assert.Equal(new[] { "Release 2.0", "Sprint 1" }, Titles(page));
			// Filtering on ReleaseType = 'Release' leaves out the iteration.
			Assert.Equal(new[] { "Release 1.0", "Release 2.0" }, Titles(Send("POST", releases + "/search", "{\"filter\":\"ReleaseType = 'Release'\"}", 200)));

			Assert.Equal("Iteration", (string)Send("GET", releases + "/" + (int)sprint["id"], null, 200)["release_type"]);
			Assert.Equal("Release 2.0 GA", (string)Send("PUT", releases + "/" + second, "{\"title\":\"Release 2.0 GA\",\"release_type\":\"Release\"," + dates + "}", 200)["title"]);
			// PATCH sends only the description, so the title stays "Release 1.0".
			var patched = Send("PATCH", releases + "/" + first, "{\"description\":\"First public release\"}", 200);
			Assert.Equal("First public release", (string)patched["description"]);
			Assert.Equal("Release 1.0", (string)patched["title"]);

			Send("DELETE", releases + "/" + second, null, 200);
			Send("GET", releases + "/" + second, null, 404);
			// Milestone is not among the release types the API accepts, so validation refuses it
			// with 400.
			Assert.Equal("Invalid release type 'Milestone'",
				(string)Send("POST", releases, "{\"title\":\"M1\",\"release_type\":\"Milestone\"," + dates + "}", 400)["errors"][0]["message"]);
		}

		/// <summary>Agile tasks: three tasks; a page and a filter; one read, replaced, patched (only the sent fields
		/// change) and deleted; an empty title gets the validator's error.</summary>
		[Fact]
		public void AgileTasksAreAddedListedUpdatedAndDeleted()
		{
			// Agile tasks are under v2 of the API, unlike the other kinds here, and use
			// status_code rather than status.
			var tasks = "/api/v2/projects/" + _programs.ProjectId + "/agiletasks";
			var ids = new[] { "Write login tests", "Review export code", "Update docs" }
				.Select(t => (int)Send("POST", tasks, "{\"title\":\"" + t + "\",\"status_code\":\"Active\",\"priority_code\":\"1-High\",\"est_hrs\":2}", 200)["id"])
				.ToArray();

			var page = Send("GET", tasks + "?limit=2", null, 200);
			Assert.Equal(3, (int)page["metadata"]["result_set"]["total"]);
			Assert.Equal(new[] { "Write login tests", "Review export code" }, Titles(page));
			Assert.Equal(new[] { "Review export code" }, Titles(Send("GET", tasks + "?filter=" + System.Uri.EscapeDataString("Title ~ 'export'"), null, 200)));

			// est_hrs is read as a decimal; the 2 sent on create comes back as 2m.
			Assert.Equal(2m, (decimal)Send("GET", tasks + "/" + ids[1], null, 200)["est_hrs"]);
			// This PUT sends only the title and status code.
			Assert.Equal("On Hold", (string)Send("PUT", tasks + "/" + ids[1], "{\"title\":\"Review export code again\",\"status_code\":\"On Hold\"}", 200)["status_code"]);
			// PATCH changes the title and percent complete. The checks after it show that
			// status_code and est_hrs from create are unchanged.
			var patched = Send("PATCH", tasks + "/" + ids[2], "{\"title\":\"Update user docs\",\"pct_complete\":50}", 200);
			Assert.Equal("Update user docs", (string)patched["title"]);
			Assert.Equal(50, (int)patched["pct_complete"]);
			Assert.Equal("Active", (string)patched["status_code"]);
			Assert.Equal(2m, (decimal)patched["est_hrs"]);

			Send("DELETE", tasks + "/" + ids[0], null, 200);
			Send("GET", tasks + "/" + ids[0], null, 404);
			// An empty title is refused with 400 by the validator, as for defects and
			// requirements.
			Assert.Equal("The Title field must not be empty", (string)Send("POST", tasks, "{\"title\":\"\",\"status_code\":\"Active\"}", 400)["errors"][0]["message"]);
		}
	}
}
