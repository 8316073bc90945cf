/*
 * Drives test runs through the public REST API via TestingPrograms.Rest, which sends the trial's
 * Basic auth and swaps {p} for the project id, and through the automation host endpoints. The
 * first fact builds two one-step tests and a set whose first item stops on fail, runs the set,
 * records one pass and one fail, checks the blocked totals and restarts the run. Item turns a run
 * and test id into the run item id and its first step result id with two GETs. The second fact
 * registers a host, gives it a run, then calls as that host with "hostId:token" credentials.
 */
using System.Text.RegularExpressions;
using Backend.Tests;
using Xunit;

namespace Testing.Tests
{
	[Collection("Testing")]
	public class TestRunTests
	{
		private readonly TestingPrograms _programs;

		public TestRunTests(TestingPrograms programs)
		{
			_programs = programs;
		}

		/// <summary>A test set is run: its items get results per step, the run counts them and ends blocked when a
		/// critical test fails; a restart makes a new run with the failed test waiting again; the run is read back and an
		/// unknown run gets the code's own error.</summary>
		[Fact]
		public void TestSetIsRunAndRestarted()
		{
			var critical = TestingPrograms.Id(_programs.Rest("POST", "/api/v1/projects/{p}/tests", "{\"title\":\"Sign in\",\"status\":\"New\",\"test_steps\":[" +
				"{\"seq\":1,\"step\":\"Open the login page\",\"expected_result\":\"The form shows\"}]}"));
			var other = TestingPrograms.Id(_programs.Rest("POST", "/api/v1/projects/{p}/tests", "{\"title\":\"Sign out\",\"status\":\"New\",\"test_steps\":[" +
				"{\"seq\":1,\"step\":\"Click Log out\",\"expected_result\":\"The login page shows\"}]}"));
			var setId = TestingPrograms.Id(_programs.Rest("POST", "/api/v2/projects/{p}/testsets", "{\"title\":\"Sessions\",\"status_code\":\"New\"}"));
			// Only the critical test's item sets is_stopped_on_fail; the other item is sent
			// without that field.
			_programs.Rest("POST", "/api/v1/projects/{p}/testsets/" + setId + "/items",
				"{\"items\":[{\"test_id\":" + critical + ",\"is_stopped_on_fail\":true},{\"test_id\":" + other + "}]}");

			var run = _programs.Rest("POST", "/api/v2/projects/{p}/testruns", "{\"test_set_id\":" + setId + "}");
			Assert.Equal(200, run.Status);
			Assert.Contains("\"nbr_tests\":2", run.Body);
			var runId = TestingPrograms.Id(run);

			// The passing test's item is recorded first, then the critical one fails; each needs
			// its own item and step result id from Item.
			var second = Item(runId, other);
			var passed = _programs.Rest("PUT", "/api/v2/projects/{p}/testruns/" + runId + "/items/" + second.Item1, "{\"status_code\":\"Passed\",\"run_time\":30," +
				"\"steps\":[{\"test_run_result_id\":" + second.Item2 + ",\"status_code\":\"Passed\",\"actual_result\":\"Login page\"}]}");
			Assert.Equal(200, passed.Status);
			var first = Item(runId, critical);
			_programs.Rest("PUT", "/api/v2/projects/{p}/testruns/" + runId + "/items/" + first.Item1, "{\"status_code\":\"Failed\",\"run_time\":20," +
				"\"steps\":[{\"test_run_result_id\":" + first.Item2 + ",\"status_code\":\"Failed\",\"actual_result\":\"Error page\"}]}");

			var read = _programs.Rest("GET", "/api/v2/projects/{p}/testruns/" + runId);
			// The critical test failed, so the run is expected to end Blocked rather than Failed,
			// with one pass and one fail counted.
			Assert.Contains("\"status_code\":\"Blocked\"", read.Body);
			Assert.Contains("\"nbr_passed\":1", read.Body);
			Assert.Contains("\"nbr_failed\":1", read.Body);
			// The run time is the sum of both items: 30 + 20 = 50 seconds, shown as 00:00:50.
			Assert.Contains("\"run_time_formatted\":\"00:00:50\"", read.Body);

			var restarted = _programs.Rest("POST", "/api/v2/projects/{p}/testruns/" + runId + "/restart", "{}");
			Assert.Equal(200, restarted.Status);
			// A restart creates a new run with its own id. The single awaiting item is the one
			// that did not pass.
			Assert.NotEqual(runId, TestingPrograms.Id(restarted));
			Assert.Contains("\"status_code\":\"Awaiting Run\"", restarted.Body);
			Assert.Contains("\"nbr_awaiting_run\":1", restarted.Body);

			var unknown = _programs.Rest("GET", "/api/v2/projects/{p}/testruns/999999");
			Assert.Equal(404, unknown.Status);
		}

		/// <summary>The run item of a test in a run (its id) and the id of its first step result.</summary>
		private System.Tuple<int, int> Item(int runId, int testId)
		{
			// The list is filtered to the one test, and TestingPrograms.Id takes the first "id" in
			// the reply as the item id.
			var list = _programs.Rest("GET", "/api/v2/projects/{p}/testruns/" + runId + "/items?filter=" + System.Uri.EscapeDataString("TestId = " + testId));
			var itemId = TestingPrograms.Id(list);
			var item = _programs.Rest("GET", "/api/v2/projects/{p}/testruns/" + runId + "/items/" + itemId);
			// The regex needs "id" to be the first key of the first test_run_results entry. If it
			// is not found, int.Parse throws.
			var resultId = int.Parse(Regex.Match(item.Body, "\"test_run_results\":\\[\\{\"id\":(\\d+)").Groups[1].Value);
			return System.Tuple.Create(itemId, resultId);
		}

		/// <summary>An automation host is registered, a run of an automated test is given to it, and the host (by its
		/// id and security token) takes the run, reports the item with its step results; a wrong token is
		/// asked to authenticate.</summary>
		[Fact]
		public void AutomationHostTakesItsRun()
		{
			var depts = _programs.Rest("GET", "/automation/v2/depts");
			// The first "id" in the department list becomes the host's department, and also names
			// the host.
			var deptId = TestingPrograms.Id(depts);
			var host = _programs.Rest("POST", "/automation/v2/hosts", "{\"host_name\":\"agent-" + deptId + "\",\"host_configuration\":\"{}\"," +
				"\"agents\":[\"JUnit\"],\"os\":\"Linux\",\"dept_id\":" + deptId + "}");
			Assert.Equal(200, host.Status);
			var hostId = TestingPrograms.Id(host);
			// The token is taken from the registration reply as hex digits and dashes. If there is
			// no match, the value is empty.
			var token = Regex.Match(host.Body, "\"security_token\":\"([0-9a-f-]+)\"").Groups[1].Value;

			var testId = TestingPrograms.Id(_programs.Rest("POST", "/api/v1/projects/{p}/tests", "{\"title\":\"Login suite\",\"status\":\"New\",\"test_steps\":[" +
				"{\"seq\":1,\"step\":\"Open the login page\",\"expected_result\":\"The form shows\"}]}"));
			var automation = _programs.Rest("POST", "/api/v2/projects/{p}/tests/" + testId + "/automations/JUnit",
				"{\"title\":\"Login suite\",\"timeout\":600,\"run_mode\":1,\"params\":{\"start_class\":\"LoginTest\",\"use_maven\":false}}");
			Assert.Equal(200, automation.Status);
			// Here the run is made from a single test instead of a set, and run_by_host_id gives
			// it to the host just registered.
			var runId = TestingPrograms.Id(_programs.Rest("POST", "/api/v2/projects/{p}/testruns", "{\"test_id\":" + testId + ",\"run_by_host_id\":" + hostId + "}"));

			// These host credentials take the place of Account.BasicAuth in the RestApi.Send calls
			// below.
			var asHost = hostId + ":" + token;
			var current = _programs.RestApi.Send("GET", "/automation/v2/hosts/" + hostId + "/currentruns", null, asHost);
			Assert.Equal(200, current.Status);
			Assert.Contains("\"id\":" + runId, current.Body);
			Assert.Contains("\"agent\":\"JUnit (Selenium)\"", current.Body);

			// The item is addressed by the literal 1, not by a looked-up id, and its step result
			// by sequence_number.
			var reported = _programs.RestApi.Send("PATCH", "/automation/v2/hosts/" + hostId + "/runs/" + runId + "/items/1",
				"{\"status\":\"Passed\",\"run_time\":12,\"test_run_results\":[{\"sequence_number\":1,\"status\":\"Passed\",\"actual_result\":\"Form shown\"}]}", asHost);
			Assert.Equal(200, reported.Status);
			var run = _programs.Rest("GET", "/api/v2/projects/{p}/testruns/" + runId);
			// With its only item reported Passed, the whole run reads back as Passed.
			Assert.Contains("\"status_code\":\"Passed\"", run.Body);

			// A token other than the one issued at registration gets 401.
			var wrongToken = _programs.RestApi.Send("GET", "/automation/v2/hosts/" + hostId + "/currentruns", null, hostId + ":00000000-0000-0000-0000-000000000000");
			Assert.Equal(401, wrongToken.Status);
		}
	}
}
