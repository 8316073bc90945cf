/*
 * Drives the running REST service over HTTP, with a new trial account per test. It covers
 * projects, their users, entity metadata, server info, departments, security groups and the
 * edition's user limit. _programs.Get sends an authenticated GET and returns parsed JSON, while
 * RestApi.Send returns the raw status and body for the error cases.
 */
using System.Linq;
using Backend.Tests;
using Newtonsoft.Json.Linq;
using Xunit;

namespace People.Tests
{
	[Collection("People")]
	public class RestPeopleTests
	{
		private readonly PeoplePrograms _programs;

		public RestPeopleTests(PeoplePrograms programs)
		{
			_programs = programs;
		}

		/// <summary>The trial's project by list and by id, its users, the metadata of its defects and the server
		/// information; an unknown project and a missing entity code get the code's errors.</summary>
		[Fact]
		public void ProjectsProjectUsersMetadataAndServerInfo()
		{
			// Each test creates its own trial account, so counts such as the single project user
			// and the single department hold regardless of what other tests did.
			var account = TrialAccount.Create(_programs.RestApi, _programs.InternalApi);
			var rest = _programs.RestApi;

			var projects = _programs.Get(account, "/api/v1/projects");
			var project = projects["results"].Single(p => (string)p["proj_name"] == "Sample Project");
			var projectId = (int)project["id"];
			Assert.Equal("Sample Project", (string)_programs.Get(account, "/api/v1/projects/" + projectId)["proj_name"]);

			var users = _programs.Get(account, "/api/v1/projects/" + projectId + "/users");
			var user = users["results"].Single();
			Assert.Equal(account.Email, (string)user["email"]);
			Assert.Equal(account.Email, (string)_programs.Get(account, "/api/v1/projects/" + projectId + "/users/" + (int)user["id"])["email"]);

			var metadata = _programs.Get(account, "/api/v1/projects/" + projectId + "/metadata?entity_code=Bugs");
			Assert.Contains(metadata["results"], f => (string)f["name"] == "Title");

			// Server info is requested with no credentials, so it must answer 200 to an anonymous
			// caller.
			var info = rest.Send("GET", "/api/v1/serverinfo", null, null);
			Assert.Equal(200, info.Status);
			Assert.Contains("\"rest_version\":\"", info.Body);

			// An id 100000 past the trial's project stands for a project the account cannot see,
			// and the service answers 403 for it. Passing the reply's ToString as the message
			// shows the whole reply if the check fails.
			var unknown = rest.Send("GET", "/api/v1/projects/" + (projectId + 100000), null, account.BasicAuth);
			Assert.True(unknown.Status == 403, unknown.ToString());
			// Without the entity_code query parameter, the metadata request is a 400 whose body
			// asks for the entity code.
			var noEntity = rest.Send("GET", "/api/v1/projects/" + projectId + "/metadata", null, account.BasicAuth);
			Assert.Equal(400, noEntity.Status);
			Assert.Contains("Please specify Entity Code", noEntity.Body);
		}

		/// <summary>The trial's department, its security groups and their rights; users added up to the edition's
		/// licensed number, the next one refused; a new user has no place in the project until an administrator gives the
		/// user a security group there.</summary>
		[Fact]
		public void DepartmentsUsersAndSecurityGroups()
		{
			var account = TrialAccount.Create(_programs.RestApi, _programs.InternalApi);
			var rest = _programs.RestApi;

			var dept = _programs.Get(account, "/api/v1/depts")["results"].Single();
			var deptId = (int)dept["id"];
			Assert.Equal(account.Company, (string)_programs.Get(account, "/api/v1/depts/" + deptId)["dept_name"]);
			// The first project is used later to test whether a department user belongs to it.
			var projectId = (int)_programs.Get(account, "/api/v1/projects")["results"].First()["id"];

			var groups = _programs.Get(account, "/api/v1/depts/" + deptId + "/securitygroups");
			// The first group's name is used twice: to read that group's rights, and later to
			// assign the group to a new user.
			var groupName = (string)groups["results"].First()["name"];
			var privs = _programs.Get(account, "/api/v1/depts/" + deptId + "/securitygroups/" + groupName);
			Assert.Contains(privs["results"], p => (string)p["entity_code"] == "Bugs" && (bool)p["can_read"]);

			// The Standard edition licenses 5 users: the trial's person and four more.
			var userIds = Enumerable.Range(1, 4).Select(i =>
			{
				// The four users get e-mails built from the account's, such as "user1-" followed
				// by the account e-mail, so they are unique per trial. Each request must answer
				// 200, and the new id is kept.
				var added = rest.Send("POST", "/api/v1/depts/" + deptId + "/users", "{\"first_name\":\"User" + i + "\",\"last_name\":\"Added\"," +
					"\"email\":\"user" + i + "-" + account.Email + "\",\"time_zone_code\":\"" + TrialAccount.TimeZone + "\"}", account.BasicAuth);
				Assert.True(added.Status == 200, added.ToString());
				return (int)JObject.Parse(added.Body)["id"];
			}).ToList();
			// The department total counts the trial's own user plus the four added, which makes 5.
			Assert.Equal(5, (int)_programs.Get(account, "/api/v1/depts/" + deptId + "/users")["metadata"]["result_set"]["total"]);
			var sixth = rest.Send("POST", "/api/v1/depts/" + deptId + "/users", "{\"first_name\":\"User6\",\"last_name\":\"Added\"," +
				"\"email\":\"user6-" + account.Email + "\",\"time_zone_code\":\"" + TrialAccount.TimeZone + "\"}", account.BasicAuth);
			// The sixth attempt must fail with a message about the maximum number of users; the
			// exact status code is not pinned.
			Assert.NotEqual(200, sixth.Status);
			Assert.Contains("maximum number of users", sixth.Body);

			var newUser = userIds[0];
			// A user added to the department with no security group is not a member of the
			// project. Looking them up there gives 404 until the PUT below grants a group in that
			// project.
			Assert.Equal(404, rest.Send("GET", "/api/v1/projects/" + projectId + "/users/" + newUser, null, account.BasicAuth).Status);
			var put = rest.Send("PUT", "/api/v1/depts/" + deptId + "/users/" + newUser + "/securitygroups",
				"{\"groups\":[{\"proj_id\":" + projectId + ",\"group_name\":\"" + groupName + "\"}]}", account.BasicAuth);
			Assert.True(put.Status == 200, put.ToString());
			Assert.Equal(200, rest.Send("GET", "/api/v1/projects/" + projectId + "/users/" + newUser, null, account.BasicAuth).Status);
			// An unknown group name in the same PUT is refused with 400. A different user is used,
			// so the first assignment is left undisturbed.
			var unknownGroup = rest.Send("PUT", "/api/v1/depts/" + deptId + "/users/" + userIds[1] + "/securitygroups",
				"{\"groups\":[{\"proj_id\":" + projectId + ",\"group_name\":\"No Such Group\"}]}", account.BasicAuth);
			Assert.Equal(400, unknownGroup.Status);

			// Security administration of another user is granted and then taken back.
			foreach (var admin in new[] { true, false })
			{
				// The loop sends true and then false, and after each PATCH it reads the user back
				// to confirm that is_security_admin matches.
				var patched = rest.Send("PATCH", "/api/v1/depts/" + deptId + "/users/" + userIds[2], "{\"is_security_admin\":" + (admin ? "true" : "false") + "}", account.BasicAuth);
				Assert.True(patched.Status == 200, patched.ToString());
				Assert.Equal(admin, (bool)_programs.Get(account, "/api/v1/depts/" + deptId + "/users/" + userIds[2])["is_security_admin"]);
			}
		}
	}
}
