/*
 * Copies and moves defects, requirements and tests from the sample project to a newly added
 * project through InternalAPI's bulk endpoints, then reads both projects back. Each test instance
 * signs in, keeps that session's cookies in one container and selects a department before any call
 * is made. Send prefixes /api, checks the status and parses the JSON reply, and Titles reads a
 * filtered list sorted by title. The items still left in the sample project are deleted at the
 * end.
 */
using System;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Backend.Tests;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Items.Tests
{
	/// <summary>Bulk copies and moves of InternalAPI items from the trial's sample project to a second project that the
	/// trial's person adds through the program (POST /api/ui/projects).</summary>
	[Collection("Items")]
	public class BulkToProjectTests
	{
		private readonly ItemsPrograms _programs;
		/// <summary>
		/// Holds the cookies set by sign-in and department selection; every Send passes it, so all
		/// requests run in that session.
		/// </summary>
		private readonly CookieContainer _cookies = new CookieContainer();

		/// <summary>
		/// xUnit makes a new instance for each test, so each test signs in again and gets a session
		/// of its own.
		/// </summary>
		public BulkToProjectTests(ItemsPrograms programs)
		{
			_programs = programs;
			var api = programs.InternalApi;
			Assert.Equal(200, api.Send("POST", "/api/auth/credentials", "{\"UserName\":\"" + programs.Account.Email + "\",\"Password\":\"" +
				programs.Account.Password + "\"}", null, cookies: _cookies).Status);
			var depts = api.Send("GET", "/api/login/depts", null, null, cookies: _cookies).Body;
			// Takes the first DeptId number from the raw JSON of the department list with a regex
			// and selects it for the session.
			DeptSession.Select(api, _cookies, int.Parse(Regex.Match(depts, "\"DeptId\":(\\d+)").Groups[1].Value));
		}

		/// <summary>
		/// Fails the test with the method, path and whole reply when the status differs. Returns
		/// null for an empty body, such as the 204 of a delete, and the parsed JSON otherwise.
		/// </summary>
		private JToken Send(string method, string path, string body, int status)
		{
			var reply = _programs.InternalApi.Send(method, "/api" + path, body, null, cookies: _cookies);
			Assert.True(reply.Status == status, method + " " + path + ": " + reply);
			return string.IsNullOrEmpty(reply.Body) ? null : JToken.Parse(reply.Body);
		}

		/// <summary>
		/// The ~ filter holds spaces and quotes, so it is URL-escaped; only the Title of each row
		/// under Results is returned.
		/// </summary>
		private string[] Titles(int project, string entity, string like)
		{
			return Send("GET", "/ui/projects/" + project + "/" + entity + "?Filter=" + Uri.EscapeDataString("Title ~ '" + like + "'") + "&Sorting=Title", null, 200)
				["Results"].Select(r => (string)r["Title"]).ToArray();
		}

		/// <summary>Two defects copied and one moved (retitled on the way), a requirement copied and one moved, and two tests
		/// of a folder copied with their folder structure; each read back in the projects; a copy without a target project
		/// gets the validator's error and one to an unknown project the security check's.</summary>
		[Fact]
		public void ItemsAreCopiedAndMovedToAnotherProject()
		{
			var from = "/ui/projects/" + _programs.ProjectId;
			// A random six-hex-digit suffix from a Guid gives the target project a different name
			// on each run.
			var to = (int)Send("POST", "/ui/projects", "{\"ProjName\":\"Bulk target " + Guid.NewGuid().ToString("N").Substring(0, 6) + "\"}", 200)["Id"];
			// The order matters later: ids 0 and 1 are copied and id 2 is moved.
			var bugs = new[] { "ToProject copy 1", "ToProject copy 2", "ToProject move" }
				.Select(t => (int)Send("POST", from + "/bugs", "{\"Title\":\"" + t + "\",\"StatusCode\":\"New\",\"PriorityCode\":\"1-Fix ASAP\"}", 200)["Id"]).ToArray();
			var reqs = new[] { "ToProject req copy", "ToProject req move" }
				.Select(t => (int)Send("POST", from + "/functionalspecs", "{\"Title\":\"" + t + "\",\"StatusCode\":\"Active\",\"IsActive\":true}", 200)["Id"]).ToArray();
			// Both tests go into this folder, so the copy with KeepFoldersStructure has a folder
			// to recreate.
			var folder = (int)Send("POST", from + "/tests/folders", "{\"FolderName\":\"ToProject suite\",\"ParentId\":0}", 200)["Id"];
			var tests = new[] { "ToProject test 1", "ToProject test 2" }
				.Select(t => (int)Send("POST", from + "/tests", "{\"Title\":\"" + t + "\",\"StatusCode\":\"New\",\"IsActive\":true,\"FolderId\":" + folder + "}", 200)["Id"]).ToArray();

			// Succeeded.Count counts the ids that were copied, so it is 2 for the two ids sent.
			Assert.Equal(2, (int)Send("POST", from + "/bugs/bulkcopytoproject", "{\"Ids\":[" + bugs[0] + "," + bugs[1] + "],\"TargetProjectId\":" + to + "}", 200)["Succeeded"]["Count"]);
			// The rule adds a prefix to the title during the move, so the third defect arrives as
			// "Moved: ToProject move".
			Send("POST", from + "/bugs/bulkmovetoproject", "{\"Ids\":[" + bugs[2] + "],\"TargetProjectId\":" + to + ",\"Rules\":[{\"Field\":\"Title\",\"Operation\":" +
				"{\"Type\":\"Prefix\",\"Value\":\"Moved: \"}}]}", 200);
			Send("POST", from + "/functionalspecs/bulkcopytoproject", "{\"Ids\":[" + reqs[0] + "],\"TargetProjectId\":" + to + "}", 200);
			Send("POST", from + "/functionalspecs/bulkmovetoproject", "{\"Ids\":[" + reqs[1] + "],\"TargetProjectId\":" + to + "}", 200);
			Send("POST", from + "/tests/bulkcopytoproject", "{\"Ids\":[" + tests[0] + "," + tests[1] + "],\"TargetProjectId\":" + to + ",\"KeepFoldersStructure\":true}", 200);

			// Sorted by title, the moved defect comes first because 'M' sorts before 'T'. The
			// sample project keeps only the two originals that were copied.
			Assert.Equal(new[] { "Moved: ToProject move", "ToProject copy 1", "ToProject copy 2" }, Titles(to, "bugs", "ToProject"));
			Assert.Equal(new[] { "ToProject copy 1", "ToProject copy 2" }, Titles(_programs.ProjectId, "bugs", "ToProject"));
			Assert.Equal(new[] { "ToProject req copy", "ToProject req move" }, Titles(to, "functionalspecs", "ToProject"));
			Assert.Equal(new[] { "ToProject req copy" }, Titles(_programs.ProjectId, "functionalspecs", "ToProject"));
			// The target project is new, so its unfiltered test list is just the two copies.
			var copied = Send("GET", "/ui/projects/" + to + "/tests?Sorting=Title", null, 200)["Results"];
			Assert.Equal(new[] { "ToProject test 1", "ToProject test 2" }, copied.Select(r => (string)r["Title"]));
			// Both copies share one folder. Its id differs from the source folder and it keeps the
			// source name, so the folder was recreated in the target project.
			var newFolder = (int)copied[0]["FolderId"];
			Assert.NotEqual(folder, newFolder);
			Assert.Equal(newFolder, (int)copied[1]["FolderId"]);
			Assert.Equal("ToProject suite", (string)Send("GET", "/ui/projects/" + to + "/tests/folders/" + newFolder, null, 200)["Name"]);

			// With no TargetProjectId, the validator answers 400. A project id the user cannot
			// reach gets 403 from the access check.
			Assert.Equal("'Target Project Id' must be greater than '0'.", (string)Send("POST", from + "/bugs/bulkcopytoproject", "{\"Ids\":[" + bugs[0] + "]}", 400)["errors"][0]["message"]);
			Assert.Equal("You do not have access to the project '99999'.", (string)Send("POST", from + "/bugs/bulkcopytoproject", "{\"Ids\":[" + bugs[0] + "],\"TargetProjectId\":99999}", 403)["errors"][0]["message"]);

			// The moved items are already gone from the sample project, so only the copied
			// originals and both tests are removed here.
			foreach (var id in bugs.Take(2)) Send("DELETE", from + "/bugs/" + id, null, 204);
			Send("DELETE", from + "/functionalspecs/" + reqs[0], null, 204);
			Send("POST", from + "/tests/bulkdelete", "{\"Ids\":[" + tests[0] + "," + tests[1] + "]}", 200);
		}
	}
}
