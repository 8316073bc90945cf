using System.Net;
using System.Text.RegularExpressions;
using Backend.Tests;
using Xunit;

namespace Testing.Tests
{
	/// <summary>Exploratory testing and test hosts of InternalAPI (/api/ui/projects/{p}/exploratorytests, .../testhosts), as
	/// the trial's person after a login, behind the department switch.</summary>
	[Collection("Testing")]
	public class ExploratoryAndHostTests
	{
		private readonly TestingPrograms _programs;
		private readonly CookieContainer _cookies = new CookieContainer();
		private readonly int _deptId;

		public ExploratoryAndHostTests(TestingPrograms programs)
		{
			_programs = programs;
			var api = _programs.InternalApi;
			api.Send("POST", "/api/auth/credentials", "{\"UserName\":\"" + _programs.Account.Email + "\",\"Password\":\"" + _programs.Account.Password + "\"}",
				null, cookies: _cookies);
			var depts = api.Send("GET", "/api/login/depts", null, null, cookies: _cookies).Body;
			_deptId = int.Parse(Regex.Match(depts, "\"DeptId\":(\\d+)").Groups[1].Value);
			DeptSession.Select(api, _cookies, _deptId);
		}

		private string Ui(string method, string path, string body, int status)
		{
			var reply = _programs.InternalApi.Send(method, "/api/ui/projects/" + _programs.ProjectId + path, body, null, cookies: _cookies);
			Assert.True(reply.Status == status, method + " " + path + ": " + reply);
			return reply.Body;
		}

		private static int Id(string body)
		{
			return int.Parse(Regex.Match(body, "\"Id\":(\\d+)").Groups[1].Value);
		}

		/// <summary>The person's exploratory test (asked for twice, kept once) gets two steps, one passed and one failed;
		/// finishing it (a POST with no body, Content-Length: 0, as a browser sends it) makes a test of those steps with one
		/// failed run, and the exploratory test is gone; one whose every step passed makes a passed run; a step status the
		/// code does not know gets its own error.</summary>
		[Fact]
		public void AnExploratoryTestIsRecordedAndFinishedAsATestRun()
		{
			var id = Id(Ui("POST", "/exploratorytests", "{\"Title\":\"Explore sign in\",\"StatusCode\":\"Awaiting Run\"}", 200));
			Assert.Equal(id, Id(Ui("POST", "/exploratorytests", "{\"Title\":\"Explore again\",\"StatusCode\":\"Awaiting Run\"}", 200)));
			Ui("POST", "/exploratorytests/" + id + "/steps", "{\"Seq\":1,\"Step\":\"Type a wrong password\",\"ExpectedResult\":\"An error shows\"," +
				"\"ActualResult\":\"An error shows\",\"StatusCode\":\"Passed\"}", 200);
			Ui("POST", "/exploratorytests/" + id + "/steps", "{\"Seq\":2,\"Step\":\"Leave the e-mail empty\",\"ExpectedResult\":\"The field is marked\"," +
				"\"ActualResult\":\"A crash\",\"StatusCode\":\"Failed\"}", 200);
			Assert.Contains("Invalid Status Code ('Sort of'), please try again.", Ui("POST", "/exploratorytests/" + id + "/steps",
				"{\"Seq\":3,\"Step\":\"Go back\",\"StatusCode\":\"Sort of\"}", 400));

			var test = int.Parse(Regex.Match(Ui("POST", "/exploratorytests/" + id + "/finish", "", 200), "\"TestId\":(\\d+)").Groups[1].Value);
			var read = Ui("GET", "/tests/" + test, null, 200);
			Assert.Contains("\"Title\":\"Explore sign in\"", read);
			Assert.Contains("\"NbrSteps\":2", read);
			Assert.Contains("\"NbrTimesRun\":1", read);
			Assert.Contains("\"NbrFailStatus\":1", read);
			Assert.Contains("\"Seq\":2,\"IsStoppedOnFail\":false,\"Step\":\"Leave the e-mail empty\"", Ui("GET", "/tests/" + test + "/steps", null, 200));
			Assert.Contains("\"Total\":0", Ui("GET", "/exploratorytests", null, 200));

			var passedId = Id(Ui("POST", "/exploratorytests", "{\"Title\":\"Explore sign out\",\"StatusCode\":\"Awaiting Run\"}", 200));
			Ui("POST", "/exploratorytests/" + passedId + "/steps", "{\"Seq\":1,\"Step\":\"Sign out\",\"ExpectedResult\":\"The login shows\"," +
				"\"ActualResult\":\"The login shows\",\"StatusCode\":\"Passed\"}", 200);
			var passedTest = int.Parse(Regex.Match(Ui("POST", "/exploratorytests/" + passedId + "/finish", "", 200), "\"TestId\":(\\d+)").Groups[1].Value);
			Assert.Contains("\"NbrPassStatus\":1", Ui("GET", "/tests/" + passedTest, null, 200));
		}

		/// <summary>Two test hosts added to the department from the project, listed by name, one changed; a host without a
		/// name gets the validator's error.</summary>
		[Fact]
		public void TestHostsAreAddedListedAndChanged()
		{
			var first = Id(Ui("POST", "/testhosts", "{\"DeptId\":" + _deptId + ",\"HostName\":\"host-lab-01\",\"Agents\":\"JUnit (Selenium)\",\"OS\":\"Linux\",\"IsActive\":true}", 200));
			var second = Id(Ui("POST", "/testhosts", "{\"DeptId\":" + _deptId + ",\"HostName\":\"host-lab-02\",\"Agents\":\"NUnit\",\"OS\":\"Windows\",\"IsActive\":true}", 200));
			Assert.Contains("\"OS\":\"Windows 11\"", Ui("PATCH", "/testhosts/" + second, "{\"Description\":\"Windows box\",\"OS\":\"Windows 11\"}", 200));

			var list = Ui("GET", "/testhosts?Sorting=HostName", null, 200);
			Assert.Contains("\"Id\":" + first + ",\"DeptId\":" + _deptId + ",\"HostName\":\"host-lab-01\"", list);
			Assert.True(list.IndexOf("\"Id\":" + first + ",\"DeptId\":" + _deptId + ",\"HostName\":\"host-lab-01\"") <
				list.IndexOf("\"Id\":" + second + ",\"DeptId\":" + _deptId + ",\"HostName\":\"host-lab-02\",\"Description\":\"Windows box\""), list);
			Assert.Contains("'Host Name' must be between 1 and 100 characters. You entered 0 characters.",
				Ui("POST", "/testhosts", "{\"DeptId\":" + _deptId + ",\"HostName\":\"\",\"IsActive\":true}", 400));
		}

		/// <summary>A host assigned to the person keeps its assignee when a later change sends only a new name.</summary>
		[Fact]
		public void ATestHostKeepsItsAssigneeWhenOnlyItsNameChanges()
		{
			var created = Ui("POST", "/testhosts", "{\"DeptId\":" + _deptId + ",\"HostName\":\"host-lab-03\",\"Agents\":\"NUnit\",\"OS\":\"Linux\",\"IsActive\":true}", 200);
			var host = Id(created);
			var user = Regex.Match(created, "\"CreateUserId\":(\\d+)").Groups[1].Value;
			Ui("PATCH", "/testhosts/" + host, "{\"AssigneeUserId\":" + user + "}", 200);
			Assert.Contains("\"AssigneeUserId\":" + user, Ui("PATCH", "/testhosts/" + host, "{\"HostName\":\"host-lab-03b\"}", 200));
		}
	}
}
