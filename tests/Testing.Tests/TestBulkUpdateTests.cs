/*
 * Exercises the project's tests bulk update through InternalAPI with a cookie session. The
 * constructor logs in as the trial account, reads the department list and selects the first DeptId
 * it finds, all in one CookieContainer that every later request reuses. Ui prefixes the project
 * path, asserts the expected status and returns the body, and Id reads the first "Id" number from
 * it. The single fact builds a folder and three tests, bulk updates two of them, then checks
 * titles, folders and steps, and checks that a field bulk updates cannot change is refused.
 */
using System;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Backend.Tests;
using Xunit;

namespace Testing.Tests
{
	/// <summary>The test library's bulk update of InternalAPI (POST /api/ui/projects/{p}/tests/bulkupdate), as the trial's
	/// person after a login, behind the department switch.</summary>
	[Collection("Testing")]
	public class TestBulkUpdateTests
	{
		private readonly TestingPrograms _programs;
		/// <summary>
		/// xUnit makes a new instance for each fact, so each fact gets its own cookie jar and logs
		/// in again.
		/// </summary>
		private readonly CookieContainer _cookies = new CookieContainer();

		public TestBulkUpdateTests(TestingPrograms programs)
		{
			_programs = programs;
			var api = _programs.InternalApi;
			// The login reply is not checked; its session cookie goes into _cookies, which the
			// department calls below depend on.
			api.Send("POST", "/api/auth/credentials", "{\"UserName\":\"" + _programs.Account.Email + "\",\"Password\":\"" + _programs.Account.Password + "\"}",
				null, cookies: _cookies);
			var depts = api.Send("GET", "/api/login/depts", null, null, cookies: _cookies).Body;
			// The regex takes the first "DeptId" in the reply; with none, Groups[1].Value is empty
			// and int.Parse throws, so construction fails.
			DeptSession.Select(api, _cookies, int.Parse(Regex.Match(depts, "\"DeptId\":(\\d+)").Groups[1].Value));
		}

		private string Ui(string method, string path, string body, int status)
		{
			var reply = _programs.InternalApi.Send(method, "/api/ui/projects/" + _programs.ProjectId + path, body, null, cookies: _cookies);
			// The message carries the whole reply, so a wrong status shows the server's body in
			// the test output.
			Assert.True(reply.Status == status, method + " " + path + ": " + reply);
			return reply.Body;
		}

		private static int Id(string body)
		{
			// The match is case-sensitive on "Id" and takes the first one; a body without it makes
			// int.Parse throw.
			return int.Parse(Regex.Match(body, "\"Id\":(\\d+)").Groups[1].Value);
		}

		/// <summary>Three tests with a step each; two moved into a new folder with their titles prefixed in one bulk
		/// update, their steps given an ending in another; the third left as it was; a field that bulk updates do not change gets the
		/// service's own error.</summary>
		[Fact]
		public void TestsAreMovedToAFolderAndRetitledInBulk()
		{
			var folder = Id(Ui("POST", "/tests/folders", "{\"FolderName\":\"Bulk login\",\"ParentId\":0}", 200));
			var ids = new[] { "Bulk sign in", "Bulk sign out", "Bulk stay" }
				.Select(t => Id(Ui("POST", "/tests", "{\"Title\":\"" + t + "\",\"StatusCode\":\"New\",\"IsActive\":true}", 200))).ToArray();
			foreach (var id in ids)
				Ui("POST", "/tests/" + id + "/steps", "{\"Seq\":1,\"Step\":\"Open test " + id + "\",\"ExpectedResult\":\"It opens\"}", 200);

			// Both rules apply in one call to the first two tests only; ids[2] is left out so it
			// can show that untouched tests keep their values.
			var bulk = Ui("POST", "/tests/bulkupdate", "{\"Ids\":[" + ids[0] + "," + ids[1] + "],\"Rules\":[{\"Field\":\"FolderId\",\"Operation\":" +
				"{\"Type\":\"Assign\",\"Value\":\"" + folder + "\"}},{\"Field\":\"Title\",\"Operation\":{\"Type\":\"Prefix\",\"Value\":\"[Login] \"}}]}", 200);
			Assert.Contains("\"Succeeded\":{\"Count\":2,", bulk);
			Assert.Contains("\"Succeeded\":{\"Count\":2,", Ui("POST", "/tests/bulkupdate", "{\"Ids\":[" + ids[0] + "," + ids[1] + "],\"Rules\":[{\"Field\":\"Step\",\"Operation\":" +
				"{\"Type\":\"Postfix\",\"Value\":\" again\"}}]}", 200));

			// The filter matches all three titles and sorts by Title, so "Bulk stay" comes before
			// "[Login] ..." because 'B' sorts before '['. The regex needs FolderId to come
			// directly before Title in each entry, and the untouched test reads folder 0.
			var list = Ui("GET", "/tests?Filter=" + Uri.EscapeDataString("Title ~ 'Bulk s'") + "&Sorting=Title", null, 200);
			Assert.Equal(new[] { "Bulk stay:0", "[Login] Bulk sign in:" + folder, "[Login] Bulk sign out:" + folder },
				Regex.Matches(list, "\"FolderId\":(\\d+),\"Title\":\"([^\"]*)\"").Cast<Match>().Select(m => m.Groups[2].Value + ":" + m.Groups[1].Value).ToArray());
			Assert.Contains("\"Step\":\"Open test " + ids[1] + " again\"", Ui("GET", "/tests/" + ids[1] + "/steps", null, 200));
			// The closing quote and comma right after the text show that ids[2]'s step got no "
			// again" suffix.
			Assert.Contains("\"Step\":\"Open test " + ids[2] + "\",", Ui("GET", "/tests/" + ids[2] + "/steps", null, 200));

			// The request must fail with status 400 and carry this message.
			Assert.Contains("\"message\":\"The field 'Keywords' cannot be updated.\"", Ui("POST", "/tests/bulkupdate", "{\"Ids\":[" + ids[2] + "],\"Rules\":" +
				"[{\"Field\":\"Keywords\",\"Operation\":{\"Type\":\"Assign\",\"Value\":\"x\"}}]}", 400));
		}
	}
}
