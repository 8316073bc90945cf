using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Backend.Tests;
using Newtonsoft.Json.Linq;
using Xunit;

namespace People.Tests
{
	/// <summary>InternalAPI's projects, project people and project synchronisation, behind the department switch.</summary>
	[Collection("People")]
	public class InternalPeopleTests
	{
		private readonly PeoplePrograms _programs;

		public InternalPeopleTests(PeoplePrograms programs)
		{
			_programs = programs;
		}

		/// <summary>A trial account logged in to InternalAPI with its department selected.</summary>
		internal static (TrialAccount Account, CookieContainer Cookies, int DeptId, int ProjectId) LogIn(PeoplePrograms programs)
		{
			var api = programs.InternalApi;
			var account = TrialAccount.Create(programs.RestApi, api);
			var cookies = new CookieContainer();
			Assert.Equal(200, api.Send("POST", "/api/auth/credentials", "{\"UserName\":\"" + account.Email + "\",\"Password\":\"" +
				account.Password + "\"}", null, cookies: cookies).Status);
			var depts = api.Send("GET", "/api/login/depts", null, null, cookies: cookies).Body;
			var deptId = int.Parse(Regex.Match(depts, "\"DeptId\":(\\d+)").Groups[1].Value);
			DeptSession.Select(api, cookies, deptId);
			return (account, cookies, deptId, int.Parse(Regex.Match(depts, "\"LastProjectId\":(\\d+)").Groups[1].Value));
		}

		internal static JToken Call(RunningProgram api, CookieContainer cookies, string method, string path, string body = null, int status = 200)
		{
			var reply = api.Send(method, path, body, null, cookies: cookies);
			Assert.True(reply.Status == status, method + " " + path + ": " + reply);
			return string.IsNullOrEmpty(reply.Body) ? null : JToken.Parse(reply.Body);
		}

		/// <summary>I9: a second project (its creator gets the department's Security Administrator group there, a repeated
		/// name is refused), a user of the department given a group in it, the user and the choice lists synchronised back
		/// into the trial's project; an unknown group and a project out of reach get the code's errors.</summary>
		[Fact]
		public void I9_ProjectsProjectPersonsAndSynchronisation()
		{
			var api = _programs.InternalApi;
			var (account, cookies, deptId, sampleId) = LogIn(_programs);

			var second = (int)Call(api, cookies, "POST", "/api/ui/projects", "{\"ProjName\":\"Second Project\"}")["Id"];
			Call(api, cookies, "POST", "/api/ui/login/reloadinfo", "{}", 204);
			var names = Call(api, cookies, "GET", "/api/ui/projects")["Results"].Select(p => (string)p["ProjName"]).OrderBy(n => n);
			Assert.Equal(new[] { "Sample Project", "Second Project" }, names);
			Assert.Contains("A project with the 'Second Project' name already exists.",
				Call(api, cookies, "POST", "/api/ui/projects", "{\"ProjName\":\"Second Project\"}", 400).ToString());

			var added = _programs.RestApi.Send("POST", "/api/v1/depts/" + deptId + "/users", "{\"first_name\":\"Una\",\"last_name\":\"Added\"," +
				"\"email\":\"una-" + account.Email + "\",\"time_zone_code\":\"" + TrialAccount.TimeZone + "\"}", account.BasicAuth);
			var userId = (int)JObject.Parse(added.Body)["id"];
			var group = Call(api, cookies, "GET", "/api/ui/projects/editfields/securitygroupid/combobox")["Items"].Single();
			Assert.Equal("Security Administrator", (string)group["Caption"]);
			Assert.Contains("Unknown group", Call(api, cookies, "POST", "/api/ui/projects/" + second + "/persons",
				"{\"Id\":" + userId + ",\"SecurityGroupId\":" + ((int)group["Value"] + 100000) + "}", 400).ToString());
			Call(api, cookies, "POST", "/api/ui/projects/" + second + "/persons", "{\"Id\":" + userId + ",\"SecurityGroupId\":" + group["Value"] + "}", 204);
			var persons = Call(api, cookies, "GET", "/api/ui/projects/" + second + "/persons")["Results"];
			Assert.Equal(new[] { "Terry", "Una" }, persons.Select(p => (string)p["FirstName"]).OrderBy(n => n));
			Assert.All(persons, p => Assert.Equal("Security Administrator", (string)p["SecurityGroupName"]));
			Assert.DoesNotContain(Call(api, cookies, "GET", "/api/ui/projects/" + sampleId + "/persons")["Results"], p => (int)p["Id"] == userId);

			Call(api, cookies, "POST", "/api/ui/syncprojects", "{\"SourceProjectId\":" + second + ",\"DestinationProjectsIds\":[" + sampleId +
				"],\"Users\":[{\"Id\":" + userId + "}],\"Entities\":[{\"EntityCode\":\"Bugs\",\"Folders\":true,\"ChoiceLists\":true}]}", 204);
			// The earlier answer for the trial's project is cached until that project changes through it: read past the cache.
			Assert.Contains(Call(api, cookies, "GET", "/api/ui/projects/" + sampleId + "/persons?nocache=true")["Results"], p => (int)p["Id"] == userId);

			Assert.Contains("You do not have access to the project",
				Call(api, cookies, "GET", "/api/ui/projects/" + (second + 100000) + "/persons", null, 403).ToString());
		}
	}
}
