using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using Backend.Tests;
using Newtonsoft.Json.Linq;
using Xunit;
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
			var template = (int)Call(api, cookies, "GET", "/api/ui/projects/" + projectId + "/reports/templates")["Results"]
				.Single(t => (string)t["ReportName"] == "Defects Report")["Id"];
			return Call(api, cookies, "POST", "/api/ui/projects/" + projectId + "/reports/save", "{\"TemplateId\":" + template +
				",\"ReportName\":\"" + name + "\",\"FormProjectId\":" + projectId + release + ",\"Fields\":[{\"Value\":\"Title\"," +
				"\"Caption\":\"Title\"},{\"Value\":\"StatusCode\",\"Caption\":\"Status\"}],\"SortBy\":[{\"Value\":\"Title\",\"Desc\":true}]}", status);
		}

		/// <summary>I17: the Home dashboard counts the project's defects by status and by priority and drills down to
		/// them; a report saved from the defects template is listed with its project and release and gets an external link;
		/// a chart that does not exist and a report without a release get the code's errors.</summary>
		[Fact]
		public void I17_DashboardAndSavedReportOfTheProjectsDefects()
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

		/// <summary>E1: a report run through InternalAPI is rendered by the report engine site from the database: the
		/// project's defects in the report's order; an unknown token is no valid report request. The site checks that the
		/// login that ran the report is still open: the department switch writes that login (PersonLogins) after its
		/// licensed-users check, so the test begins behind it with the row the switch writes.</summary>
		[Fact]
		public void E1_ReportEngineRendersTheReportRunThroughInternalApi()
		{
			var api = _programs.InternalApi;
			var (account, cookies, deptId, projectId) = LogIn(_programs);
			AddDefects(api, cookies, projectId);
			var sessionId = cookies.GetCookies(new Uri(api.BaseUrl))["ss-id"].Value;
			Psql("SELECT dbo.sp_Add_PersonLogins(p.userid, " + deptId + ", '127.0.0.1', 'N', 1, '" + sessionId + "', 120, 0) " +
				"FROM dbo.persons p WHERE p.email = '" + account.Email + "'");

			var reportId = (int)SaveReport(api, cookies, projectId, "Defects by title")["Id"];
			var url = (string)Call(api, cookies, "POST", "/api/ui/projects/" + projectId + "/reports/" + reportId + "/run", "{}")["Url"];
			var token = url.Substring(url.IndexOf("token=", StringComparison.Ordinal) + 6);

			using (var engine = new RunningProgram("stubs/AspNetHost/bin/Debug/AspNetHost.exe", "--app 096_ReportEngine/src --port 8796",
				"http://127.0.0.1:8796/", "/Default.aspx"))
			{
				var page = engine.Send("GET", "/Default.aspx?appCode=agSP&token=" + token, null, null);
				Assert.Equal(200, page.Status);
				Assert.Contains("3 Records", page.Body);
				var c = page.Body.IndexOf(">Defect C<", StringComparison.Ordinal);
				Assert.True(c > 0 && c < page.Body.IndexOf(">Defect B<", StringComparison.Ordinal)
					&& page.Body.IndexOf(">Defect B<", StringComparison.Ordinal) < page.Body.IndexOf(">Defect A<", StringComparison.Ordinal), page.Body);
				Assert.Contains(">Closed<", page.Body);
				Assert.StartsWith("No valid report request.", engine.Send("GET", "/Default.aspx?appCode=agSP&token=NOSUCHTOKEN", null, null).Body);
			}
		}

		/// <summary>E2: reports saved from the Tests Report and the Requirements Report templates on items made through
		/// InternalAPI are rendered by the report engine site: the tests with their steps, the requirements with their
		/// status.</summary>
		[Fact]
		public void E2_ReportEngineRendersTestsWithStepsAndRequirements()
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
			var sessionId = cookies.GetCookies(new Uri(api.BaseUrl))["ss-id"].Value;
			Psql("SELECT dbo.sp_Add_PersonLogins(p.userid, " + deptId + ", '127.0.0.1', 'N', 1, '" + sessionId + "', 120, 0) " +
				"FROM dbo.persons p WHERE p.email = '" + account.Email + "'");

			Func<string, string, string> run = (template, fields) =>
			{
				var templateId = (int)Call(api, cookies, "GET", project + "/reports/templates")["Results"].Single(t => (string)t["ReportName"] == template)["Id"];
				var saved = Call(api, cookies, "POST", project + "/reports/save", "{\"TemplateId\":" + templateId + ",\"ReportName\":\"" + template +
					" of the project\",\"FormProjectId\":" + projectId + ",\"ReleaseId\":9999999,\"Fields\":[" + fields + "],\"SortBy\":[{\"Value\":\"Title\"}]}");
				var url = (string)Call(api, cookies, "POST", project + "/reports/" + saved["Id"] + "/run", "{}")["Url"];
				return url.Substring(url.IndexOf("token=", StringComparison.Ordinal) + 6);
			};
			var tests = run("Tests Report", "{\"Value\":\"Title\",\"Caption\":\"Title\"},{\"Value\":\"StepsExpanded\",\"Caption\":\"Steps\"}");
			var requirements = run("Requirements Report", "{\"Value\":\"Title\",\"Caption\":\"Title\"},{\"Value\":\"StatusCode\",\"Caption\":\"Status\"}");

			using (var engine = new RunningProgram("stubs/AspNetHost/bin/Debug/AspNetHost.exe", "--app 096_ReportEngine/src --port 8796",
				"http://127.0.0.1:8796/", "/Default.aspx"))
			{
				var page = engine.Send("GET", "/Default.aspx?appCode=agSP&token=" + tests, null, null).Body;
				Assert.Contains("3 Records", page);
				var order = new[] { ">Barium trace<", "Prepare Barium trace", "Check Barium trace", ">Chain reaction damped<", "Prepare Chain reaction damped",
					"Check Chain reaction damped", ">Neutron count<", "Prepare Neutron count", "Check Neutron count" }.Select(s => page.IndexOf(s, StringComparison.Ordinal)).ToArray();
				Assert.True(order[0] > 0 && order.Zip(order.Skip(1), (a, b) => a < b).All(b => b), page);

				page = engine.Send("GET", "/Default.aspx?appCode=agSP&token=" + requirements, null, null).Body;
				Assert.Contains("3 Records", page);
				Assert.True(page.IndexOf(">Counter calibrated<", StringComparison.Ordinal) > 0 && page.IndexOf(">Sample logged<", StringComparison.Ordinal) >
					page.IndexOf(">Counter calibrated<", StringComparison.Ordinal) && page.Contains(">Closed<"), page);
			}
		}

		private static void Psql(string sql)
		{
			var start = new ProcessStartInfo("psql", "-h 127.0.0.1 -U backend -d backend -qAtX -v ON_ERROR_STOP=1 -c \"" + sql.Replace("\"", "\\\"") + "\"")
			{
				UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true
			};
			start.EnvironmentVariables["PGPASSWORD"] = "backend";
			using (var psql = Process.Start(start))
			{
				var error = psql.StandardError.ReadToEnd();
				psql.WaitForExit();
				Assert.True(psql.ExitCode == 0, error);
			}
		}
	}
}
