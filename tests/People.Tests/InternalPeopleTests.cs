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

		/// <summary>A second project (its creator gets the department's Security Administrator group there, a repeated
		/// name is refused), a user of the department given a group in it, the user and the choice lists synchronised back
		/// into the trial's project; an unknown group and a project out of reach get the code's errors.</summary>
		[Fact]
		public void ProjectsProjectPersonsAndSynchronisation()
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

		/// <summary>The department and its users: users added up to the edition's licensed number (the next one and a
		/// repeated e-mail refused), listed for this department only; a user given a security group in the project gets as
		/// far as the first-logon password change, one with no rights in any project cannot log in; the department's SSO settings
		/// saved (incomplete ones refused) and read back.</summary>
		[Fact]
		public void DepartmentUsersTheirRightsAndSsoSettings()
		{
			var api = _programs.InternalApi;
			var (account, cookies, deptId, projectId) = LogIn(_programs);
			Assert.Equal(account.Company, (string)Call(api, cookies, "GET", "/api/ui/depts/" + deptId)["DeptName"]);

			string User(int i) => "{\"FirstName\":\"User" + i + "\",\"LastName\":\"Added\",\"Email\":\"u" + i + "-" + account.Email +
				"\",\"Password\":\"Passw0rd-x9A\",\"TimeZoneCode\":\"" + TrialAccount.TimeZone + "\"}";
			var userId = (int)Call(api, cookies, "POST", "/api/ui/persons", User(1))["Id"];
			Assert.Contains("already exists", Call(api, cookies, "POST", "/api/ui/persons", User(1), 400).ToString());
			for (var i = 2; i <= 4; i++) Call(api, cookies, "POST", "/api/ui/persons", User(i));
			// The Standard edition licenses 5 users: the trial's person and four more.
			Assert.Contains("You have reached the maximum number of users allowed for this edition.",
				Call(api, cookies, "POST", "/api/ui/persons", User(5), 400).ToString());
			var persons = Call(api, cookies, "GET", "/api/ui/persons?nocache=true");
			Assert.Equal(5, (int)persons["Metadata"]["ResultSet"]["Total"]);
			Assert.All(persons["Results"], p => Assert.EndsWith(account.Email, (string)p["Email"]));

			string LogInAs(int i) => api.Send("POST", "/api/auth/credentials", "{\"UserName\":\"u" + i + "-" + account.Email +
				"\",\"Password\":\"Passw0rd-x9A\"}", null).Body;
			var group = Call(api, cookies, "GET", "/api/ui/projects/editfields/securitygroupid/combobox")["Items"].Single()["Value"];
			Call(api, cookies, "POST", "/api/ui/projects/" + projectId + "/persons", "{\"Id\":" + userId + ",\"SecurityGroupId\":" + group + "}", 204);
			Assert.Contains("[UserFirstLogon]", LogInAs(1));
			Assert.Contains("The user does not belong to any active department.", LogInAs(2));

			Assert.False((bool)Call(api, cookies, "GET", "/api/ui/ssomanagement")["IsEnabled"]);
			Assert.Contains("'Single Sign On Url' should not be empty.", Call(api, cookies, "POST", "/api/ui/ssomanagement", "{\"IsEnabled\":true}", 400).ToString());
			Call(api, cookies, "POST", "/api/ui/ssomanagement", "{\"IsEnabled\":true,\"EntityId\":\"http://127.0.0.1:8959/idp\",\"X509Certificate\":\"" +
				"TUlJQy1pZHA=\",\"SingleSignOnUrl\":\"http://127.0.0.1:8959/sso\",\"DefaultSecurityGroupId\":" + group + ",\"DefaultProjectId\":" +
				projectId + ",\"DefaultTimeZone\":\"" + TrialAccount.TimeZone + "\"}", 204);
			var sso = Call(api, cookies, "GET", "/api/ui/ssomanagement?nocache=true");
			Assert.True((bool)sso["IsEnabled"]);
			Assert.Equal("http://127.0.0.1:8959/sso", (string)sso["SingleSignOnUrl"]);
			Assert.Equal(group.ToString(), (string)sso["DefaultSecurityGroupId"]["Value"]);
		}
	}
}
