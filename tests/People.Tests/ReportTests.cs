using System;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Backend.Tests;
using Newtonsoft.Json.Linq;
using Xunit;
using static Backend.Tests.Database;
using static People.Tests.InternalPeopleTests;

namespace People.Tests
{
	/// <summary>Dashboards and reports of InternalAPI on defects made through it, and the report engine site that renders a
	/// report that InternalAPI ran.</summary>
	[Collection("People")]
	public class ReportTests
	{
		private readonly PeoplePrograms _programs;

		public ReportTests(PeoplePrograms programs)
		{
			_programs = programs;
		}

		private static void AddDefects(RunningProgram api, CookieContainer cookies, int projectId)
		{
			foreach (var defect in new[] { "A|Active|1-Fix ASAP", "B|Active|2-High", "C|Closed|2-High" }.Select(d => d.Split('|')))
				Call(api, cookies, "POST", "/api/ui/projects/" + projectId + "/bugs", "{\"Title\":\"Defect " + defect[0] +
					"\",\"StatusCode\":\"" + defect[1] + "\",\"PriorityCode\":\"" + defect[2] + "\"}");
		}

		private static JToken SaveReport(RunningProgram api, CookieContainer cookies, int projectId, string name, int status = 200,
			string release = ",\"ReleaseId\":9999999")
		{
			var template = TemplateId(api, cookies, projectId, "Defects Report");
			return Call(api, cookies, "POST", "/api/ui/projects/" + projectId + "/reports/save", "{\"TemplateId\":" + template +
				",\"ReportName\":\"" + name + "\",\"FormProjectId\":" + projectId + release + ",\"Fields\":[{\"Value\":\"Title\"," +
				"\"Caption\":\"Title\"},{\"Value\":\"StatusCode\",\"Caption\":\"Status\"}],\"SortBy\":[{\"Value\":\"Title\",\"Desc\":true}]}", status);
		}

		/// <summary>The Home dashboard counts the project's defects by status and by priority and drills down to
		/// them; a report saved from the defects template is listed with its project and release and gets an external link;
		/// a chart that does not exist and a report without a release get the code's errors.</summary>
		[Fact]
		public void DashboardAndSavedReportOfTheProjectsDefects()
		{
			var api = _programs.InternalApi;
			var (_, cookies, _, projectId) = LogIn(_programs);
			AddDefects(api, cookies, projectId);
			var dashboards = "/api/ui/projects/" + projectId + "/dashboards";

			var charts = Call(api, cookies, "GET", dashboards + "?DashboardName=Home&LoadData=true")["Charts"];
			var byStatus = charts.Single(c => (string)c["Title"] == "Defects by Status");
			Assert.Equal(new[] { "Active=2", "Closed=1" }, byStatus["Data"]["Data"][0]["data"].Select(p => p["name"] + "=" + p["y"]));
			var byPriority = charts.Single(c => (string)c["Title"] == "Defects by Priority");
			Assert.Equal(new[] { "1-Fix ASAP=1", "2-High=2" }, byPriority["Data"]["Data"][0]["data"].Select(p => p["name"] + "=" + p["y"]));
			var rows = Call(api, cookies, "GET", dashboards + "/charts/" + byStatus["ChartId"] + "/drilldown")["Results"];
			Assert.Equal(new[] { "Defect A", "Defect B", "Defect C" }, rows.Select(r => (string)r["Title"]));
			Assert.Contains("was not found", Call(api, cookies, "POST", dashboards + "/addchart",
				"{\"DashboardName\":\"Home\",\"ChartId\":999999}", 404).ToString());

			Assert.Contains("'Release Id' must be greater than '0'.", SaveReport(api, cookies, projectId, "Open defects", 400, "").ToString());
			var reportId = (int)SaveReport(api, cookies, projectId, "Open defects")["Id"];
			var saved = Call(api, cookies, "GET", "/api/ui/projects/" + projectId + "/reports/saved")["Results"].Single();
			Assert.Equal(reportId, (int)saved["Id"]);
			Assert.Equal("Sample Project", (string)saved["ProjectName"]);
			Assert.Equal("All Releases", (string)saved["ReleaseName"]);

			var reports = "/api/ui/projects/" + projectId + "/reports/" + reportId + "/externallink";
			var link = Call(api, cookies, "POST", reports, "{}");
			Assert.Equal("Open defects", (string)link["ReportName"]);
			Assert.EndsWith("externalToken=" + link["Token"], (string)link["Url"]);
			Assert.Equal((string)link["Token"], (string)Call(api, cookies, "GET", reports)["Results"].Single()["Token"]);
		}

		/// <summary>A report run through InternalAPI is rendered by the report engine site from the database: the
		/// project's defects in the report's order; an unknown token is no valid report request. The site checks that the
		/// login that ran the report is still open: the department switch writes that login (PersonLogins) after its
		/// licensed-users check, so the test begins behind it with the row the switch writes.</summary>
		[Fact]
		public void ReportEngineRendersTheReportRunThroughInternalApi()
		{
			var api = _programs.InternalApi;
			var (account, cookies, deptId, projectId) = LogIn(_programs);
			AddDefects(api, cookies, projectId);
			OpenLogin(api, cookies, account, deptId);

			var reportId = (int)SaveReport(api, cookies, projectId, "Defects by title")["Id"];
			var url = (string)Call(api, cookies, "POST", "/api/ui/projects/" + projectId + "/reports/" + reportId + "/run", "{}")["Url"];
			var pages = Render(url, "token=NOSUCHTOKEN");
			Assert.Contains("3 Records", pages[0]);
			var c = pages[0].IndexOf(">Defect C<", StringComparison.Ordinal);
			Assert.True(c > 0 && c < pages[0].IndexOf(">Defect B<", StringComparison.Ordinal)
				&& pages[0].IndexOf(">Defect B<", StringComparison.Ordinal) < pages[0].IndexOf(">Defect A<", StringComparison.Ordinal), pages[0]);
			Assert.Contains(">Closed<", pages[0]);
			Assert.StartsWith("No valid report request.", pages[1]);
		}

		/// <summary>Reports saved from the Tests Report and the Requirements Report templates on items made through
		/// InternalAPI are rendered by the report engine site: the tests with their steps, the requirements with their
		/// status.</summary>
		[Fact]
		public void TestsReportRendersTestsWithStepsAndRequirements()
		{
			var api = _programs.InternalApi;
			var (account, cookies, deptId, projectId) = LogIn(_programs);
			var project = "/api/ui/projects/" + projectId;
			foreach (var title in new[] { "Neutron count", "Barium trace", "Chain reaction damped" })
			{
				var testId = (int)Call(api, cookies, "POST", project + "/tests", "{\"Title\":\"" + title + "\",\"StatusCode\":\"New\",\"IsActive\":true}")["Id"];
				Call(api, cookies, "POST", project + "/tests/" + testId + "/steps/collection", "{\"Items\":[{\"Seq\":1,\"Step\":\"Prepare " + title +
					"\",\"ExpectedResult\":\"Ready\"},{\"Seq\":2,\"Step\":\"Check " + title + "\",\"ExpectedResult\":\"Done\"}]}");
			}
			foreach (var requirement in new[] { "Shielding holds|Active", "Counter calibrated|Active", "Sample logged|Closed" }.Select(r => r.Split('|')))
				Call(api, cookies, "POST", project + "/functionalspecs", "{\"Title\":\"" + requirement[0] + "\",\"StatusCode\":\"" + requirement[1] + "\",\"IsActive\":true}");
			OpenLogin(api, cookies, account, deptId);

			Func<string, string, string> run = (template, fields) =>
			{
				var templateId = TemplateId(api, cookies, projectId, template);
				var saved = Call(api, cookies, "POST", project + "/reports/save", "{\"TemplateId\":" + templateId + ",\"ReportName\":\"" + template +
					" of the project\",\"FormProjectId\":" + projectId + ",\"ReleaseId\":9999999,\"Fields\":[" + fields + "],\"SortBy\":[{\"Value\":\"Title\"}]}");
				return (string)Call(api, cookies, "POST", project + "/reports/" + saved["Id"] + "/run", "{}")["Url"];
			};
			var pages = Render(run("Tests Report", "{\"Value\":\"Title\",\"Caption\":\"Title\"},{\"Value\":\"StepsExpanded\",\"Caption\":\"Steps\"}"),
				run("Requirements Report", "{\"Value\":\"Title\",\"Caption\":\"Title\"},{\"Value\":\"StatusCode\",\"Caption\":\"Status\"}"));

			Assert.Contains("3 Records", pages[0]);
			var order = new[] { ">Barium trace<", "Prepare Barium trace", "Check Barium trace", ">Chain reaction damped<", "Prepare Chain reaction damped",
				"Check Chain reaction damped", ">Neutron count<", "Prepare Neutron count", "Check Neutron count" }.Select(s => pages[0].IndexOf(s, StringComparison.Ordinal)).ToArray();
			Assert.True(order[0] > 0 && order.Zip(order.Skip(1), (a, b) => a < b).All(b => b), pages[0]);
			Assert.Contains("3 Records", pages[1]);
			Assert.True(pages[1].IndexOf(">Counter calibrated<", StringComparison.Ordinal) > 0 && pages[1].IndexOf(">Sample logged<", StringComparison.Ordinal) >
				pages[1].IndexOf(">Counter calibrated<", StringComparison.Ordinal) && pages[1].Contains(">Closed<"), pages[1]);
		}

		/// <summary>Defects made as New and moved on through the project's statuses, in a report saved from the
		/// time-in-status template and rendered by the report engine: per status the business days each defect was in it
		/// (periods of its status history, from the trial user's GMT-05 day to now), 0 for a status it never had, and the
		/// total; a status that the project's choice list does not have is refused on save.</summary>
		[Fact]
		public void TimeInStatusReportRendersTheDaysOfEachDefectInEachStatus()
		{
			var api = _programs.InternalApi;
			var (account, cookies, deptId, projectId) = LogIn(_programs);
			OpenLogin(api, cookies, account, deptId);
			var bugs = "/api/ui/projects/" + projectId + "/bugs";
			foreach (var defect in new[] { "A|Active|Closed", "B|Active", "C" }.Select(d => d.Split('|')))
			{
				var id = (int)Call(api, cookies, "POST", bugs, "{\"Title\":\"Defect " + defect[0] + "\",\"StatusCode\":\"New\"}")["Id"];
				foreach (var status in defect.Skip(1))
					Call(api, cookies, "PATCH", bugs + "/" + id, "{\"StatusCode\":\"" + status + "\"}");
			}

			var reports = "/api/ui/projects/" + projectId + "/reports";
			var template = TemplateId(api, cookies, projectId, "Defects Time in Status Report");
			JToken Save(string name, int status, params string[] fields) => Call(api, cookies, "POST", reports + "/save", "{\"TemplateId\":" +
				template + ",\"ReportName\":\"" + name + "\",\"ReleaseId\":9999999,\"Fields\":[" + string.Join(",", fields.Select(f =>
				"{\"Value\":\"" + f + "\"}")) + "],\"SortBy\":[{\"Value\":\"Title\",\"Desc\":false}]}", status);
			Assert.Contains("not available in the project with the ID " + projectId + ": __TimeInReopened.",
				Save("Reopened defects", 400, "Title", "__TimeInReopened").ToString());
			var reportId = (int)Save("Days in status", 200, "Title", "StatusCode", "__TimeInNew", "__TimeInActive", "__TimeInClosed", "__TimeIn")["Id"];
			var url = (string)Call(api, cookies, "POST", reports + "/" + reportId + "/run", "{}")["Url"];

			var page = Render(url)[0];
			Assert.Contains("3 Records", page);
			Assert.Contains(">Status: New<", page);
			string Row(string title) => string.Join("|", Regex.Matches(Regex.Match(
				page, "<td[^>]*>" + title + "</td>(.*?)</tr>", RegexOptions.Singleline).Groups[1].Value,
				">([^<]*)</td>").Cast<Match>().Select(m => m.Groups[1].Value));
			// A past period is the user's day; the current status's period runs to now, the server's day.
			string Days(bool open) => new[] { DateTime.Now.AddHours(-5).Date, DateTime.Now.Date }.Take(open ? 2 : 1).Distinct()
				.Count(d => d.DayOfWeek != DayOfWeek.Saturday && d.DayOfWeek != DayOfWeek.Sunday).ToString();
			Assert.Equal(string.Join("|", "Closed", Days(false), Days(false), Days(true), Days(true)), Row("Defect A"));
			Assert.Equal(string.Join("|", "Active", Days(false), Days(true), "0", Days(true)), Row("Defect B"));
			Assert.Equal(string.Join("|", "New", Days(true), "0", "0", Days(true)), Row("Defect C"));
		}

		/// <summary>The Release Report (AdHocReleaseReport) of a release linked to two defects, a requirement and a test,
		/// saved with the linked items its options offer: the engine renders the release and its linked items; an unknown
		/// release is refused on save. Begins behind the department switch as ReportEngineRendersTheReportRunThroughInternalApi does.</summary>
		[Fact]
		public void AdHocReleaseReportRendersTheReleaseAndItsLinkedItems()
		{
			var api = _programs.InternalApi;
			var (account, cookies, deptId, projectId) = LogIn(_programs);
			var items = "/api/ui/projects/" + projectId;
			int Add(string path, string body) => (int)Call(api, cookies, "POST", items + path, body)["Id"];
			var release = Add("/releases", "{\"Title\":\"Release 7\",\"ReleaseType\":\"Release\",\"StatusCode\":\"Active\",\"IsActive\":true}");
			foreach (var (code, body) in new[] { ("Bugs", "{\"Title\":\"Defect A\",\"StatusCode\":\"Active\",\"PriorityCode\":\"1-Fix ASAP\"}"),
				("Bugs", "{\"Title\":\"Defect B\",\"StatusCode\":\"Closed\",\"PriorityCode\":\"2-High\"}"), ("FunctionalSpecs", "{\"Title\":\"Requirement R\",\"StatusCode\":\"Active\"}"),
				("Tests", "{\"Title\":\"Test T\",\"StatusCode\":\"New\",\"IsActive\":true}") })
				Call(api, cookies, "POST", items + "/releases/" + release + "/linkeditems", "{\"LinkedEntityCode\":\"" + code + "\",\"LinkedEntityId\":" +
					Add("/" + code.ToLower(), body) + "}");
			OpenLogin(api, cookies, account, deptId);

			var template = TemplateId(api, cookies, projectId, "Release Report");
			string Save(int releaseId, int status) => Call(api, cookies, "POST", items + "/reports/save", "{\"TemplateId\":" + template + ",\"ReportName\":\"Release 7 report\"," +
				"\"FormProjectId\":" + projectId + ",\"ReleaseId\":" + releaseId + ",\"Fields\":[{\"Value\":\"Title\"},{\"Value\":\"StatusCode\"}]," +
				"\"SelectedLinkedItems\":[\"Bugs\",\"FunctionalSpecs\",\"Tests\"]}", status).ToString();
			Assert.Contains("The entity Release with the ID 9999990 was not found.", Save(9999990, 404));
			var url = (string)Call(api, cookies, "POST", items + "/reports/" + JToken.Parse(Save(release, 200))["Id"] + "/run", "{}")["Url"];

			var page = Render(url)[0];
			Assert.Contains("1 Records", page);
			foreach (var value in new[] { ">Release 7<", ">Active<", ">Linked Defects:<", ">Defect A<", ">1-Fix ASAP<", ">Defect B<", ">Closed<",
				">Linked Requirements:<", ">Requirement R<", ">Linked Tests:<", ">Test T<", ">New<" })
				Assert.True(page.Contains(value), value + " in " + page);
		}

		/// <summary>A test set of two tests run in a release in two configurations (one result failed)
		/// is rendered by the report engine from the "Test Coverage by Test Set" template: the runs grouped by set and
		/// configuration, the repeated group left blank, the statuses coloured; a field that is no coverage field is refused
		/// on save. Begins behind the department switch as ReportEngineRendersTheReportRunThroughInternalApi does.</summary>
		[Fact]
		public void TestCoverageReportRendersTheRunsOfATestSetByConfiguration()
		{
			var api = _programs.InternalApi;
			var (account, cookies, deptId, projectId) = LogIn(_programs);
			OpenLogin(api, cookies, account, deptId);
			var ui = "/api/ui/projects/" + projectId;
			int Add(string path, string body) => (int)Call(api, cookies, "POST", ui + path, body)["Id"];
			var (setId, firstTestId) = AddTestSet(api, cookies, projectId, "Log in", "Log out");
			var releaseId = Add("/releases", "{\"Title\":\"Coverage 1.0\",\"ReleaseType\":\"Release\",\"StatusCode\":\"Active\",\"IsActive\":true}");
			foreach (var (configuration, secondStatus) in new[] { ("Chrome", "Passed"), ("Firefox", "Failed") })
				RunTestSet(api, cookies, projectId, "{\"TestSetId\":" + setId + ",\"TestConfigId\":" + Add("/testconfigurations", "{\"Title\":\"" +
					configuration + "\",\"IsActive\":true}") + ",\"ReleaseId\":" + releaseId + "}", firstTestId, secondStatus);

			var template = TemplateId(api, cookies, projectId, "Test Coverage by Test Set");
			JToken Save(string field, int status) => Call(api, cookies, "POST", ui + "/reports/save", "{\"TemplateId\":" + template + ",\"ReportName\":\"Sessions " +
				field + "\",\"FormProjectId\":" + projectId + ",\"ReleaseId\":9999999,\"Fields\":[{\"Value\":\"TestSetName\"},{\"Value\":\"ConfigurationName\"}," +
				"{\"Value\":\"TestName\"},{\"Value\":\"" + field + "\"}],\"SortBy\":[{\"Value\":\"TestName\",\"Desc\":false}]}", status);
			Assert.Contains("The following fields are not available in the project with the ID " + projectId + ": Priority.", Save("Priority", 400).ToString());
			var reportId = (int)Save("StatusCode", 200)["Id"];
			var url = (string)Call(api, cookies, "POST", ui + "/reports/" + reportId + "/run", "{}")["Url"];

			var page = Render(url)[0];
			Assert.Contains("4 Records", page);
			var cells = Regex.Matches(page, ">(Sessions|Chrome|Firefox|Log in|Log out|Passed|Failed)<")
				.Cast<Match>().Select(m => m.Groups[1].Value);
			Assert.Equal("Sessions Chrome Log in Passed Log out Passed Sessions Firefox Log in Passed Log out Failed", string.Join(" ", cells));
			Assert.Matches("color:#ff0000;[^>]*>Failed<", page);
		}

		/// <summary>A run of a test set, made and finished through InternalAPI with one test passed and one failed, is
		/// rendered by the report engine site from a report saved from the "Test Runs Report" template (a row per test of the
		/// run); a field that the run grid does not have is refused on save. Begins behind the department switch as ReportEngineRendersTheReportRunThroughInternalApi.</summary>
		[Fact]
		public void TestRunsReportRendersTheRunOfATestSet()
		{
			var api = _programs.InternalApi;
			var (account, cookies, deptId, projectId) = LogIn(_programs);
			OpenLogin(api, cookies, account, deptId);
			var ui = "/api/ui/projects/" + projectId;
			var (setId, firstTestId) = AddTestSet(api, cookies, projectId, "Sign in", "Sign out");
			RunTestSet(api, cookies, projectId, "{\"TestSetId\":" + setId + "}", firstTestId, "Failed");

			var template = TemplateId(api, cookies, projectId, "Test Runs Report");
			var save = "{\"TemplateId\":" + template + ",\"ReportName\":\"Runs\",\"FormProjectId\":" + projectId + ",\"ReleaseId\":9999999,\"Fields\":[" +
				"{\"Value\":\"TestSetName\"},{\"Value\":\"TestRunItemTestName\"},{\"Value\":\"TestRunItemStatusCode\"},{\"Value\":\"NbrFailed\"}{0}]," +
				"\"SortBy\":[{\"Value\":\"TestRunItemTestName\",\"Desc\":true}]}";
			Assert.Contains("The following fields are not available in the project with the ID " + projectId + ": Title.",
				Call(api, cookies, "POST", ui + "/reports/save", save.Replace("{0}", ",{\"Value\":\"Title\"}"), 400).ToString());
			var reportId = (int)Call(api, cookies, "POST", ui + "/reports/save", save.Replace("{0}", ""))["Id"];
			var url = (string)Call(api, cookies, "POST", ui + "/reports/" + reportId + "/run", "{}")["Url"];

			var page = Render(url)[0];
			Assert.Contains("2 Records", page);
			var signOut = page.IndexOf(">Sign out<", StringComparison.Ordinal);
			Assert.True(signOut > 0 && signOut < page.IndexOf(">Failed<", signOut, StringComparison.Ordinal)
				&& page.IndexOf(">Failed<", signOut, StringComparison.Ordinal) < page.IndexOf(">Sign in<", StringComparison.Ordinal)
				&& page.IndexOf(">Sign in<", StringComparison.Ordinal) < page.IndexOf(">Passed<", StringComparison.Ordinal), page);
			Assert.Contains(">Sessions<", page);
		}

		private static int TemplateId(RunningProgram api, CookieContainer cookies, int projectId, string name)
		{
			return (int)Call(api, cookies, "GET", "/api/ui/projects/" + projectId + "/reports/templates")["Results"].Single(t => (string)t["ReportName"] == name)["Id"];
		}

		/// <summary>The test set "Sessions" of two new tests, made through InternalAPI: the set's id and the first test's.</summary>
		private static (int, int) AddTestSet(RunningProgram api, CookieContainer cookies, int projectId, string first, string second)
		{
			var ui = "/api/ui/projects/" + projectId;
			var tests = new[] { first, second }.Select(t => (int)Call(api, cookies, "POST", ui + "/tests", "{\"Title\":\"" + t +
				"\",\"StatusCode\":\"New\",\"IsActive\":true}")["Id"]).ToArray();
			var setId = (int)Call(api, cookies, "POST", ui + "/testsets", "{\"Title\":\"Sessions\",\"StatusCode\":\"New\",\"IsActive\":true}")["Id"];
			Call(api, cookies, "POST", ui + "/testsets/" + setId + "/items/collection", "{\"Items\":[{\"TestId\":" + tests[0] +
				",\"Seq\":1,\"IsTestSetItemActive\":true},{\"TestId\":" + tests[1] + ",\"Seq\":2,\"IsTestSetItemActive\":true}]}");
			return (setId, tests[0]);
		}

		/// <summary>A run made from these fields and started through InternalAPI: the first test passed, the other and the run
		/// saved with the second status.</summary>
		private static void RunTestSet(RunningProgram api, CookieContainer cookies, int projectId, string run, int firstTestId, string secondStatus)
		{
			var runPath = "/api/projects/" + projectId + "/run/" + Call(api, cookies, "POST", "/api/ui/projects/" + projectId + "/testruns", run)["Id"];
			Call(api, cookies, "POST", runPath + "/start", "{}", 204);
			foreach (var item in Call(api, cookies, "GET", runPath + "/items")["Results"])
				Call(api, cookies, "PATCH", "/api/projects/" + projectId + "/testrunitems/" + item["TestRunItemId"] + "/save", "{\"StatusCode\":\"" +
					((int)item["TestId"] == firstTestId ? "Passed" : secondStatus) + "\",\"RunTime\":20,\"Steps\":[]}");
			Call(api, cookies, "POST", runPath + "/save", "{\"StatusCode\":\"" + secondStatus + "\"}", 204);
		}

		/// <summary>Begins behind the department switch: the report engine site renders a report only while the login that ran
		/// it is open, and the switch writes that login (PersonLogins) after its licensed-users check.</summary>
		private static void OpenLogin(RunningProgram api, CookieContainer cookies, TrialAccount account, int deptId)
		{
			Psql("SELECT dbo.sp_Add_PersonLogins(p.userid, " + deptId + ", '127.0.0.1', 'N', 1, '" + cookies.GetCookies(new Uri(api.BaseUrl))["ss-id"].Value +
				"', 120, 0) FROM dbo.persons p WHERE p.email = '" + account.Email + "'");
		}

		/// <summary>The pages that the report engine site, started as its README says, gives for the tokens of these run URLs.</summary>
		private static string[] Render(params string[] urls)
		{
			using (var engine = new RunningProgram("stubs/AspNetHost/bin/Debug/AspNetHost.exe", "--app ReportEngine/src --port 8796",
				"http://127.0.0.1:8796/", "/Default.aspx"))
				return urls.Select(url => engine.Send("GET", "/Default.aspx?appCode=agSP&" + url.Substring(url.IndexOf("token=", StringComparison.Ordinal)),
					null, null).Body).ToArray();
		}
	}
}
