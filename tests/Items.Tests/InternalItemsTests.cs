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

		public InternalItemsTests(ItemsPrograms programs)
		{
			_programs = programs;
			var api = programs.InternalApi;
			Assert.Equal(200, api.Send("POST", "/api/auth/credentials", "{\"UserName\":\"" + programs.Account.Email + "\",\"Password\":\"" +
				programs.Account.Password + "\"}", null, cookies: _cookies).Status);
			var depts = api.Send("GET", "/api/login/depts", null, null, cookies: _cookies).Body;
			DeptSession.Select(api, _cookies, int.Parse(Regex.Match(depts, "\"DeptId\":(\\d+)").Groups[1].Value));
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

		/// <summary>I2: three defects; a page of the filtered list sorted by title descending; one read and patched; a bulk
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
			Assert.Equal(new[] { "Copy of [UI] Internal typo", "[UI] Internal typo" }, Titles(Send("GET", "/bugs" + filter + "&Sorting=Title", null, 200)));

			Assert.Equal("The entity Bug with the ID " + ids[0] + " was not found.", (string)Send("GET", "/bugs/" + ids[0], null, 404)["errors"][0]["message"]);
			Assert.Equal("The value specified in the % Complete field must be an integer between 0 and 100.",
				(string)Send("POST", "/bugs", "{\"Title\":\"Internal x\",\"StatusCode\":\"New\",\"PctComplete\":150}", 400)["errors"][0]["message"]);
		}
	}
}
