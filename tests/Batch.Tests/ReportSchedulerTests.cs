/*
 * Runs the ReportScheduler job against schedules made through InternalAPI. The test logs a trial
 * account in, selects its department, and adds a report row with two parameters plus a zip holding
 * its .rpt in the report folder found from the registry. It then creates a project-specific Report
 * Scheduler list and adds entries to it through the schedule lambda. Three runs of the job check a
 * due daily schedule (pdf, one mail, run date and flag written back), a schedule lacking Quarter
 * (error mail only, no rerun of the daily one) and a schedule run in queue mode. The finally block
 * removes the entries and the report's files.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Backend.Tests;
using Ionic.Zip;
using SimpleInjector.Lifestyles;
using Xunit;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Repository;

namespace Batch.Tests
{
	/// <summary>ReportScheduler: a trial account's schedules of a Crystal report, made as entries of the department's
	/// report scheduler list through InternalAPI, run by the console runner as its README start does.</summary>
	[Collection("batch")]
	public class ReportSchedulerTests
	{
		private readonly BatchFixture _batch;
		private readonly string _tag = Guid.NewGuid().ToString("N").Substring(0, 10);

		public ReportSchedulerTests(BatchFixture batch) { _batch = batch; }

		[Fact]
		public void ReportScheduler_mails_the_pdf_of_a_due_schedule_once_a_day_and_refuses_a_schedule_that_lacks_a_parameter()
		{
			using (var rest = new RunningProgram("AlmeVia.Host.Start/src/bin/Debug/AlmeVia.Host.Start.exe", "", "http://127.0.0.1:8088/", "/resources"))
			using (var api = new RunningProgram("stubs/AspNetHost/bin/Debug/AspNetHost.exe", "--app ralbeRio.Host.AspNet/src --port 8797",
				"http://127.0.0.1:8797/", "/api/login/status"))
			{
				var account = TrialAccount.Create(rest, api);
				var cookies = new CookieContainer();
				Assert.Equal(200, api.Send("POST", "/api/auth/credentials", "{\"UserName\":\"" + account.Email + "\",\"Password\":\"" +
					account.Password + "\"}", null, cookies: cookies).Status);
				var depts = api.Send("GET", "/api/login/depts", null, null, cookies: cookies).Body;
				var deptId = int.Parse(Regex.Match(depts, "\"DeptId\":(\\d+)").Groups[1].Value);
				var projectId = Regex.Match(depts, "\"LastProjectId\":(\\d+)").Groups[1].Value;
				DeptSession.Select(api, cookies, deptId);

				// The input: the report as the installer lays it down (its row, two parameters, the zip of its .rpt in the
				// report folder), and the department's report scheduler list, made by its user.
				var name = "Sales" + _tag;
				Report report;
				using (ThreadScopedLifestyle.BeginScope(_batch.Container))
				{
					// The report row and its parameters are added directly through the
					// repositories in a scope of their own; the parameters need report.Id.
					report = _batch.Get<IReportsRepository>().Add(new Report { RptName = name, RptGroup = "Scheduled", RptType = "crView",
						RptUrl = "", AppCode = BatchFixture.AppCode, FormName = "Reports", IsPublic = true, RptSource = name + ".rpt",
						DateUpdated = DateTime.Now });
					foreach (var parameter in new[] { "Region", "Quarter" })
						_batch.Get<IReportParamsRepository>().Add(new ReportParams { RptId = report.Id, ParamName = "{?" + parameter + "}",
							PromptCaption = parameter, PromptType = "TextBox", DateUpdated = DateTime.Now });
				}
				// The folder is InetpubRootDir, then InetpubCommonDir, then reports, AppCode and
				// crystalreports; CreateDirectory does nothing if the folder already exists.
				var folder = Path.Combine(Registry("InetpubRootDir"), Registry("InetpubCommonDir"), "reports", BatchFixture.AppCode, "crystalreports");
				Directory.CreateDirectory(folder);
				using (var zip = new ZipFile())
				{
					zip.AddEntry(name + ".rpt", "placeholder report " + name);
					zip.Save(Path.Combine(folder, name + ".zip"));
				}

				// The list id is cut from the reply by regex and forms the entries URL that the
				// schedule lambda, the PATCH and the DELETE all share.
				var list = api.Send("POST", "/api/ui/projects/" + projectId + "/listmanager", "{\"ListName\":\"Report Scheduler\",\"ListDataSeparatedBy\":\"ProjectSpecific\"}", null, cookies: cookies);
				Assert.True(list.Status == 200, list.ToString());
				var entries = "/api/ui/projects/" + projectId + "/lists/" + Regex.Match(list.Body, "\"Id\":(\\d+)").Groups[1].Value;
				Func<string, string, int> schedule = (parameters, errorsTo) =>
				{
					// Sent as: Field1 the report id, Field2 the parameter string, Field3 Daily,
					// Field4 Y, Field5 1, Field6 two addresses joined by "; ", Field7 the error
					// address, and Field9 the text that comes back as the mail subject.
					var added = api.Send("POST", entries, "{\"Field1\":\"" + report.Id + "\",\"Field2\":\"" + parameters + "\",\"Field3\":\"Daily\"," +
						"\"Field4\":\"Y\",\"Field5\":\"1\",\"Field6\":\"ann." + _tag + "@rpt.test; bob." + _tag + "@rpt.test\",\"Field7\":\"" + errorsTo +
						"\",\"Field9\":\"Sales " + _tag + "\"}", null, cookies: cookies);
					Assert.True(added.Status == 200, added.ToString());
					return int.Parse(Regex.Match(added.Body, "\"Id\":(\\d+)").Groups[1].Value);
				};
				Func<int, List> entry = id =>
				{
					// Each read of an entry runs in a scope of its own.
					using (ThreadScopedLifestyle.BeginScope(_batch.Container)) return _batch.Get<IListRepository>().Get(id);
				};
				// Every entry id made is recorded, so the finally block deletes them even after a
				// failed assertion.
				var ids = new System.Collections.Generic.List<int>();
				try
				{
					var daily = schedule("Region=North&Quarter=Q4", "err." + _tag + "@rpt.test");
					ids.Add(daily);

					var log = _batch.RunJob("ReportScheduler");

					Assert.True(File.Exists(Path.Combine(folder, name + ".pdf")), log);
					var mail = Assert.Single(_batch.MailsTo("ann." + _tag + "@rpt.test"));
					Assert.Contains("bob." + _tag + "@rpt.test", mail);
					Assert.Contains("Subject: Sales " + _tag, mail);
					Assert.Contains(name + ".pdf", mail);
					// Field8 must hold today's date as month/day/year with slashes, in invariant
					// culture, and Field15 must hold N.
					Assert.Equal(DateTime.Now.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture), entry(daily).Field8);
					Assert.Equal("N", entry(daily).Field15);

					// The mistake: a schedule without the report's Quarter gets the error mail and runs nothing; the daily
					// schedule, run today, does not run again.
					var wrong = schedule("Region=South", "err." + _tag + "@rpt.test");
					ids.Add(wrong);
					log = _batch.RunJob("ReportScheduler");
					var error = Assert.Single(_batch.MailsTo("err." + _tag + "@rpt.test"));
					Assert.True(error.Contains("The parameter 'Quarter' was not found in the list of parameters of the scheduled report."), log);
					// Still a single mail to ann: the daily entry, already dated today in Field8,
					// was not run a second time.
					Assert.Single(_batch.MailsTo("ann." + _tag + "@rpt.test"));
					// Field8 stays null because the refused schedule ran nothing.
					Assert.Null(entry(wrong).Field8);

					// Queue mode, by the department's preference: the schedule is queued, run and left Completed.
					Assert.Equal(200, api.Send("PATCH", entries + "/" + wrong, "{\"Field4\":\"N\"}", null, cookies: cookies).Status);
					using (ThreadScopedLifestyle.BeginScope(_batch.Container))
						_batch.Get<IPreferenceRepository>().Add(new Preference { AppCode = BatchFixture.AppCode, DeptId = deptId,
							Code = "RptSched-QueueReportScheduler", Value = "Y" });
					var queued = schedule("Region=West&Quarter=Q1", "err." + _tag + "@rpt.test");
					ids.Add(queued);
					log = _batch.RunJob("ReportScheduler");
					Assert.True(entry(queued).Field11 == "Completed", log);
					// Two mails now: the daily one from the first run and the queued one; the
					// refused schedule sent none.
					Assert.Equal(2, _batch.MailsTo("ann." + _tag + "@rpt.test").Length);
				}
				finally
				{
					// Schedules left active would run in every later run of the job; the report's files go with them.
					foreach (var id in ids)
						api.Send("DELETE", entries + "/" + id, null, null, cookies: cookies);
					// The pattern name.* catches the zip laid down above and the pdf the job
					// wrote.
					foreach (var file in Directory.GetFiles(folder, name + ".*"))
						File.Delete(file);
				}
			}
		}

		private static string Registry(string name)
		{
			// The AppCode key is read first and Server Information is the fallback; GetValue gives
			// null for a missing value here, so the ?? moves on to the second key.
			return (string)(Microsoft.Win32.Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\SydeNor\" + BatchFixture.AppCode, name, null)
				?? Microsoft.Win32.Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\SydeNor\Server Information", name, null));
		}
	}
}
