using System.Net;
using System.Text.RegularExpressions;
using Backend.Tests;
using Xunit;

namespace Testing.Tests
{
	/// <summary>The test library, test sets and runs of InternalAPI (/api/ui/...), as the trial's person after a login,
	/// behind the department switch.</summary>
	[Collection("Testing")]
	public class InternalTestingTests
	{
		private readonly TestingPrograms _programs;
		private readonly CookieContainer _cookies = new CookieContainer();

		public InternalTestingTests(TestingPrograms programs)
		{
			_programs = programs;
			var api = _programs.InternalApi;
			api.Send("POST", "/api/auth/credentials", "{\"UserName\":\"" + _programs.Account.Email + "\",\"Password\":\"" + _programs.Account.Password + "\"}",
				null, cookies: _cookies);
			var depts = api.Send("GET", "/api/login/depts", null, null, cookies: _cookies).Body;
			DeptSession.Select(api, _cookies, int.Parse(Regex.Match(depts, "\"DeptId\":(\\d+)").Groups[1].Value));
		}

		private RunningProgram.Reply Ui(string method, string path, string body = null)
		{
			return _programs.InternalApi.Send(method, "/api/ui/projects/" + _programs.ProjectId + path, body, null, cookies: _cookies);
		}

		private RunningProgram.Reply Api(string method, string path, string body = null)
		{
			return _programs.InternalApi.Send(method, path, body, null, cookies: _cookies);
		}

		/// <summary>The first "Id" of a reply.</summary>
		private static int Id(RunningProgram.Reply reply)
		{
			return int.Parse(Regex.Match(reply.Body ?? "", "\"Id\":(\\d+)").Groups[1].Value);
		}

		/// <summary>A test gets steps (one by one and as a collection), a changed step, a new version, parameters,
		/// the tokens its steps name and an automation; a test without a title gets the code's own error.</summary>
		[Fact]
		public void TestsGetStepsVersionsParametersTokensAndAutomations()
		{
			var test = Ui("POST", "/tests", "{\"Title\":\"Sign in works\",\"StatusCode\":\"New\",\"IsActive\":true}");
			Assert.Equal(200, test.Status);
			var id = Id(test);
			var steps = Ui("POST", "/tests/" + id + "/steps/collection", "{\"Items\":[{\"Seq\":2,\"Step\":\"Sign in as [?user]\",\"ExpectedResult\":\"Home shows\"}," +
				"{\"Seq\":1,\"Step\":\"Open the login page\",\"ExpectedResult\":\"The form shows\"}]}");
			Assert.Contains("\"Total\":2", steps.Body);
			var last = Ui("POST", "/tests/" + id + "/steps", "{\"Seq\":3,\"Step\":\"Log out\",\"ExpectedResult\":\"The login page shows\"}");
			Assert.Equal(200, last.Status);
			var second = Regex.Match(steps.Body, "\"Id\":(\\d+),\"TestId\":\\d+,\"Seq\":2").Groups[1].Value;
			Assert.Contains("[?password]", Ui("PATCH", "/tests/" + id + "/steps/" + second, "{\"Step\":\"Sign in as [?user] with [?password]\"}").Body);
			Assert.Equal(204, Ui("POST", "/tests/" + id + "/newversion", "{}").Status);

			var parameters = Ui("PUT", "/tests/" + id + "/params", "{\"TestParams\":[{\"Name\":\"user\",\"DefaultValue\":\"terry\"},{\"Name\":\"password\"}]}");
			Assert.Contains("\"Total\":2", parameters.Body);
			var tokens = Ui("GET", "/tests/" + id + "/tokens").Body;
			Assert.Contains("\"TokenName\":\"user\"", tokens);
			Assert.Contains("\"TokenName\":\"password\"", tokens);
			var automation = Ui("POST", "/tests/" + id + "/automations", "{\"Agent\":\"JUnit (Selenium)\",\"Title\":\"Sign in suite\",\"TimeOut\":600," +
				"\"IsActive\":true,\"StartClass\":\"LoginTest\"}");
			Assert.Contains("\"StartClass\":\"LoginTest\"", automation.Body);

			var read = Ui("GET", "/tests/" + id).Body;
			Assert.Contains("\"NbrSteps\":3", read);
			Assert.Contains("\"NbrAutomations\":1", read);
			Assert.Contains("\"NbrTestParameters\":2", read);
			var version = Regex.Match(read, "\"Version\":(\\d+)").Groups[1].Value;
			var row = Regex.Match(Ui("GET", "/tests/" + id + "/versions").Body, "\"Id\":\\d+,\"TestId\":" + id + ",\"Version\":" + version + ",").Value;
			Assert.NotEmpty(row);
			// The version is asked for by its own Id, as the list gives it.
			Assert.Contains(row, Ui("GET", "/tests/" + id + "/versions/" + Regex.Match(row, "\\d+").Value).Body);

			var untitled = Ui("POST", "/tests", "{\"Title\":\"\",\"StatusCode\":\"New\"}");
			Assert.Equal(400, untitled.Status);
			Assert.Contains("The Title field must not be empty.", untitled.Body);
		}

		/// <summary>The versions of a test are its own: another test's versions are not listed with them.</summary>
		[Fact]
		public void ATestListsOnlyItsOwnVersions()
		{
			var other = Id(Ui("POST", "/tests", "{\"Title\":\"Cart empties\",\"StatusCode\":\"New\",\"IsActive\":true}"));
			Assert.Equal(204, Ui("POST", "/tests/" + other + "/newversion", "{}").Status);
			var id = Id(Ui("POST", "/tests", "{\"Title\":\"Cart fills\",\"StatusCode\":\"New\",\"IsActive\":true}"));
			Assert.Equal(204, Ui("POST", "/tests/" + id + "/newversion", "{}").Status);
			var versions = Ui("GET", "/tests/" + id + "/versions").Body;
			Assert.Contains("\"TestId\":" + id + ",", versions);
			Assert.DoesNotContain("\"TestId\":" + other + ",", versions);
		}

		/// <summary>A test lists its own automations, with their total past the first page, and another test's list does not
		/// hold them.</summary>
		[Fact]
		public void ATestListsOnlyItsOwnAutomations()
		{
			var id = Id(Ui("POST", "/tests", "{\"Title\":\"Coupon applies\",\"StatusCode\":\"New\",\"IsActive\":true}"));
			for (var i = 0; i < 2; i++)
				Assert.Equal(200, Ui("POST", "/tests/" + id + "/automations", "{\"Agent\":\"JUnit (Selenium)\",\"Title\":\"Coupon suite\",\"TimeOut\":600," +
					"\"IsActive\":true,\"StartClass\":\"CouponTest\"}").Status);
			Assert.Contains("\"Total\":2", Ui("GET", "/tests/" + id + "/automations?Limit=1").Body);
			var other = Id(Ui("POST", "/tests", "{\"Title\":\"Coupon expires\",\"StatusCode\":\"New\",\"IsActive\":true}"));
			Assert.Contains("\"Results\":[]", Ui("GET", "/tests/" + other + "/automations").Body);
		}

		/// <summary>A test set gets its tests as items (in the order of their Seq), parameters, and counts them; a set
		/// with an empty title gets the code's own errors.</summary>
		[Fact]
		public void TestSetsHoldTheirItemsAndParameters()
		{
			var first = Id(Ui("POST", "/tests", "{\"Title\":\"Home page opens\",\"StatusCode\":\"New\",\"IsActive\":true}"));
			var second = Id(Ui("POST", "/tests", "{\"Title\":\"Help page opens\",\"StatusCode\":\"New\",\"IsActive\":true}"));
			var set = Ui("POST", "/testsets", "{\"Title\":\"Pages\",\"StatusCode\":\"New\",\"IsActive\":true,\"IsSequential\":true}");
			Assert.Equal(200, set.Status);
			var setId = Id(set);

			var items = Ui("POST", "/testsets/" + setId + "/items/collection", "{\"Items\":[{\"TestId\":" + second + ",\"Seq\":2,\"IsTestSetItemActive\":true}," +
				"{\"TestId\":" + first + ",\"Seq\":1,\"IsTestSetItemActive\":true,\"IsStoppedOnFail\":true}]}");
			Assert.Equal(200, items.Status);
			Assert.Matches("\"TestId\":" + first + ",\"Seq\":1,.*\"TestId\":" + second + ",\"Seq\":2,", Ui("GET", "/testsets/" + setId + "/items").Body);
			var parameters = Ui("PUT", "/testsets/" + setId + "/params", "{\"TestParams\":[{\"Name\":\"browser\",\"DefaultValue\":\"firefox\"}]}");
			Assert.Contains("\"DefaultValue\":\"firefox\"", parameters.Body);

			var read = Ui("GET", "/testsets/" + setId).Body;
			Assert.Contains("\"NbrTests\":2", read);
			Assert.Contains("\"AllowRun\":true", read);
			Assert.Contains("\"NbrTestParameters\":1", read);

			var untitled = Ui("POST", "/testsets", "{\"Title\":\"\",\"StatusCode\":\"New\"}");
			Assert.Equal(400, untitled.Status);
			Assert.Contains("The Title field must not be empty.", untitled.Body);
		}

		/// <summary>A test set is run through the test runner: the run is made with an item per test, started, each item
		/// saved with its step results, the run finished; the run, its items, the set's and the test's run history read back.
		/// A set that does not exist and an unknown run item get the code's own errors.</summary>
		[Fact]
		public void TestSetIsRunWithResultsPerStep()
		{
			var signIn = Id(Ui("POST", "/tests", "{\"Title\":\"Sign in\",\"StatusCode\":\"New\",\"IsActive\":true}"));
			Ui("POST", "/tests/" + signIn + "/steps/collection", "{\"Items\":[{\"Seq\":1,\"Step\":\"Open the login page\",\"ExpectedResult\":\"The form shows\"}," +
				"{\"Seq\":2,\"Step\":\"Sign in\",\"ExpectedResult\":\"Home shows\"}]}");
			var signOut = Id(Ui("POST", "/tests", "{\"Title\":\"Sign out\",\"StatusCode\":\"New\",\"IsActive\":true}"));
			var setId = Id(Ui("POST", "/testsets", "{\"Title\":\"Sessions\",\"StatusCode\":\"New\",\"IsActive\":true}"));
			Ui("POST", "/testsets/" + setId + "/items/collection", "{\"Items\":[{\"TestId\":" + signIn + ",\"Seq\":1,\"IsTestSetItemActive\":true}," +
				"{\"TestId\":" + signOut + ",\"Seq\":2,\"IsTestSetItemActive\":true}]}");

			var run = Ui("POST", "/testruns", "{\"TestSetId\":" + setId + "}");
			Assert.Equal(200, run.Status);
			Assert.Contains("\"StatusCode\":\"Awaiting Run\"", run.Body);
			Assert.Contains("\"NbrTests\":2", run.Body);
			var runPath = "/api/projects/" + _programs.ProjectId + "/run/" + Id(run);
			Assert.Equal(204, Api("POST", runPath + "/start", "{}").Status);
			var items = Api("GET", runPath + "/items").Body;
			var first = Regex.Match(items, "\"TestRunItemId\":(\\d+),[^}]*\"TestId\":" + signIn + ",").Groups[1].Value;
			var second = Regex.Match(items, "\"TestRunItemId\":(\\d+),[^}]*\"TestId\":" + signOut + ",").Groups[1].Value;
			var results = Api("GET", runPath + "/items/" + first + "/results").Body;
			var steps = Regex.Matches(results, "\"Id\":(\\d+),\"TestRunItemId\"");
			Assert.Equal(2, steps.Count);

			var saved = Api("PATCH", "/api/projects/" + _programs.ProjectId + "/testrunitems/" + first + "/save", "{\"StatusCode\":\"Failed\",\"RunTime\":30,\"Steps\":[" +
				"{\"TestRunResultId\":" + steps[0].Groups[1].Value + ",\"StatusCode\":\"Passed\"}," +
				"{\"TestRunResultId\":" + steps[1].Groups[1].Value + ",\"StatusCode\":\"Failed\",\"ActualResult\":\"Error page\"}]}");
			Assert.Contains("\"Success\":true", saved.Body);
			Api("PATCH", "/api/projects/" + _programs.ProjectId + "/testrunitems/" + second + "/save", "{\"StatusCode\":\"Passed\",\"RunTime\":20,\"Steps\":[]}");
			Assert.Contains("\"ActualResult\":\"Error page\"", Api("GET", runPath + "/items/" + first + "/results").Body);
			Assert.Equal(204, Api("POST", runPath + "/save", "{\"StatusCode\":\"Failed\"}").Status);

			var read = Ui("GET", "/testruns/" + Id(run)).Body;
			Assert.Contains("\"StatusCode\":\"Failed\"", read);
			Assert.Contains("\"NbrPassed\":1", read);
			Assert.Contains("\"NbrFailed\":1", read);
			Assert.Contains("\"NbrAwaitingRun\":0", read);
			Assert.Contains("\"Id\":" + Id(run) + ",", Ui("GET", "/testsets/" + setId + "/testruns").Body);
			Assert.Contains("\"StatusCode\":\"Failed\"", Ui("GET", "/tests/" + signIn + "/testrunitems").Body);
			Assert.Contains("\"NbrTimesRun\":1", Ui("GET", "/tests/" + signOut).Body);

			var unknownSet = Ui("POST", "/testruns", "{\"TestSetId\":999999}");
			Assert.Equal(404, unknownSet.Status);
			Assert.Contains("The entity TestSet with the ID 999999 was not found.", unknownSet.Body);
			Assert.Contains("The test run item '999999' was not found", Api("PATCH", "/api/projects/" + _programs.ProjectId + "/testrunitems/999999/save",
				"{\"StatusCode\":\"Passed\",\"Steps\":[]}").Body);
		}

		/// <summary>Test configurations and a schedule on one of them are added and listed, the project's test hosts
		/// listed; an unknown configuration gets the code's own error.</summary>
		[Fact]
		public void ConfigurationsAndSchedulesAreKept()
		{
			var edge = Ui("POST", "/testconfigurations", "{\"Title\":\"Edge on Windows\",\"IsActive\":true}");
			Assert.Equal(200, edge.Status);
			Ui("POST", "/testconfigurations", "{\"Title\":\"Safari on macOS\",\"IsActive\":true}");
			var configurations = Ui("GET", "/testconfigurations").Body;
			Assert.Contains("\"Title\":\"Edge on Windows\"", configurations);
			Assert.Contains("\"Title\":\"Safari on macOS\"", configurations);

			var schedule = Ui("POST", "/testschedules", "{\"Title\":\"Weekly\",\"IsActive\":true,\"DaysRun\":\"S\",\"TimeRun\":\"04:00\"," +
				"\"DateBegin\":\"2026-12-14T00:00:00Z\",\"TestConfigId\":" + Id(edge) + "}");
			Assert.Equal(200, schedule.Status);
			Assert.Contains("\"TestConfigId\":" + Id(edge), schedule.Body);
			Assert.Contains("\"Title\":\"Weekly\"", Ui("GET", "/testschedules").Body);
			Assert.Equal(200, Ui("GET", "/testhosts").Status);

			var unknown = Ui("GET", "/testconfigurations/999999");
			Assert.Equal(404, unknown.Status);
			Assert.Contains("The entity TestConfiguration with the ID 999999 was not found.", unknown.Body);
		}

		/// <summary>The test runner's answer not to switch to the next test by itself is kept for the person in the
		/// department and read back in the runner's configuration.</summary>
		[Fact]
		public void TheDeniedAutoTestSwitchIsReadBackByTheRunner()
		{
			var test = Id(Ui("POST", "/tests", "{\"Title\":\"Search works\",\"StatusCode\":\"New\",\"IsActive\":true}"));
			var setId = Id(Ui("POST", "/testsets", "{\"Title\":\"Search\",\"StatusCode\":\"New\",\"IsActive\":true}"));
			Ui("POST", "/testsets/" + setId + "/items/collection", "{\"Items\":[{\"TestId\":" + test + ",\"Seq\":1,\"IsTestSetItemActive\":true}]}");
			var run = Id(Ui("POST", "/testruns", "{\"TestSetId\":" + setId + "}"));

			Assert.Equal(204, Api("POST", "/api/projects/" + _programs.ProjectId + "/testrunner/actionwithoutask", "{\"Action\":\"DenyAutoTestSwitch\"}").Status);
			Assert.Contains("\"AutoTestSwitch\":false", Api("GET", "/api/projects/" + _programs.ProjectId + "/run/" + run + "/config").Body);
		}
	}
}
