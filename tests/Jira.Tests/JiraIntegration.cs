using System;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using Backend.Tests;
using Xunit;

namespace Jira.Tests
{
	/// <summary>A trial account's department in InternalAPI joined to a new project of the Jira stand-in: the Jira
	/// administrator makes the project and a user there, then the trial's person (behind the department switch) makes the
	/// instance and saves the mapping of the department's Sample Project: its defects to Jira bugs and its requirements
	/// to stories, Title to summary (and for defects Description to description), the person to the Jira user.</summary>
	public sealed class JiraIntegration
	{
		public TrialAccount Account;
		public CookieContainer Cookies = new CookieContainer();
		public int DeptId;
		public int ProjectId;
		public string JiraKey;
		public string JiraUserEmail;
		public string InstanceId;
		private JiraPrograms _programs;

		public static JiraIntegration Create(JiraPrograms programs)
		{
			var api = programs.InternalApi;
			var setup = new JiraIntegration { _programs = programs, Account = TrialAccount.Create(programs.RestApi, api) };
			Assert.Equal(200, api.Send("POST", "/api/auth/credentials", "{\"UserName\":\"" + setup.Account.Email + "\",\"Password\":\"" +
				setup.Account.Password + "\"}", null, cookies: setup.Cookies).Status);
			var depts = api.Send("GET", "/api/login/depts", null, null, cookies: setup.Cookies).Body;
			setup.DeptId = int.Parse(Regex.Match(depts, "\"DeptId\":(\\d+)").Groups[1].Value);
			setup.ProjectId = int.Parse(Regex.Match(depts, "\"LastProjectId\":(\\d+)").Groups[1].Value);
			DeptSession.Select(api, setup.Cookies, setup.DeptId);

			var unique = Guid.NewGuid().ToString("N");
			// A Jira key is letters only: each of five hex digits of the GUID is one of the letters A-P.
			setup.JiraKey = "Q" + string.Concat(unique.Substring(0, 5).Select(c => (char)('A' + Convert.ToInt32(c.ToString(), 16))));
			setup.JiraUserEmail = "dev-" + unique.Substring(0, 8) + "@example.test";
			Assert.Equal(201, setup.ToJira("POST", "/rest/api/2/project", "{\"key\":\"" + setup.JiraKey + "\",\"name\":\"Web shop " + setup.JiraKey +
				"\",\"lead\":\"jadmin\"}").Status);
			Assert.Equal(201, setup.ToJira("POST", "/rest/api/2/user", "{\"name\":\"dev" + unique.Substring(0, 8) + "\",\"password\":\"Dev-1\"," +
				"\"emailAddress\":\"" + setup.JiraUserEmail + "\",\"displayName\":\"Dana Dev\"}").Status);

			var login = JiraPrograms.JiraAdmin.Split(':');
			var instance = setup.Send("POST", "/api/integration/instances", "{\"Type\":\"JiraServer\",\"Name\":\"Jira " + setup.JiraKey + "\",\"Url\":\"" +
				programs.Jira.BaseUrl + "\",\"Login\":\"" + login[0] + "\",\"Password\":\"" + login[1] + "\",\"IsActive\":true}");
			Assert.True(instance.Status == 200, instance.ToString());
			Assert.Contains("\"Configured\":true", instance.Body);
			setup.InstanceId = Regex.Match(instance.Body, "\"Id\":\"([0-9a-f-]{36})\"").Groups[1].Value;

			var saved = setup.Send("PATCH", "/api/integration/instances/" + setup.InstanceId + "/savemapping", "{\"ProjectMapping\":[{\"InternalProjectId\":" +
				setup.ProjectId + ",\"ExternalProjectId\":\"" + setup.JiraKey + "\",\"Entities\":[" +
				Entity("Bugs", "1", "Defects", "{\"InternalField\":\"Title\",\"ExternalField\":\"summary\",\"FieldType\":\"String\"}," +
					"{\"InternalField\":\"Description\",\"ExternalField\":\"description\",\"FieldType\":\"RichText\"}") + "," +
				Entity("FunctionalSpecs", "10001", "Requirements", "{\"InternalField\":\"Title\",\"ExternalField\":\"summary\",\"FieldType\":\"String\"}") +
				"]}],\"UserMapping\":[{\"InternalUserEmail\":\"" + setup.Account.Email + "\",\"ExternalUserEmail\":\"" + setup.JiraUserEmail + "\"}]}");
			Assert.True(saved.Status / 100 == 2 && !saved.Body.Contains("errors"), saved.ToString());

			// The connector takes the new connects in the background: it registers their webhook connections in Jira,
			// then starts their queue listeners, which take changes only once they have read their queue.
			var both = "project = '" + setup.JiraKey + "' AND issuetype = '10001'.*project = '" + setup.JiraKey + "' AND issuetype = '1'|project = '" +
				setup.JiraKey + "' AND issuetype = '1'.*project = '" + setup.JiraKey + "' AND issuetype = '10001'";
			var connections = "";
			for (var deadline = DateTime.UtcNow.AddSeconds(180); DateTime.UtcNow < deadline &&
				!Regex.IsMatch(connections = setup.ToJira("GET", "/rest/connector/1.0/connections", null).Body ?? "", both); )
				Thread.Sleep(500);
			Assert.Matches(both, connections);
			// A change that reaches a connect before its listener's first read is dropped ("db queue ... is not found").
			Thread.Sleep(20000);
			return setup;
		}

		private static string Entity(string entity, string issueType, string name, string fields)
		{
			return "{\"InternalEntityId\":\"" + entity + "\",\"ExternalEntityId\":\"" + issueType + "\",\"InitialSynchronization\":false," +
				"\"FieldMapping\":{\"Name\":\"" + name + "\",\"SynchFiles\":false,\"FileSizeLimit\":0,\"Direction\":\"QacToJira\",\"Mapping\":[" + fields + "]}}";
		}

		/// <summary>A call of InternalAPI in the trial person's session.</summary>
		public RunningProgram.Reply Send(string method, string path, string body)
		{
			return _programs.InternalApi.Send(method, path, body, null, cookies: Cookies);
		}

		/// <summary>A call of the Jira stand-in as its administrator.</summary>
		public RunningProgram.Reply ToJira(string method, string path, string body)
		{
			return _programs.Jira.Send(method, path, body, JiraPrograms.JiraAdmin);
		}
	}
}
