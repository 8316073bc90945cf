using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Backend.Tests;
using SimpleInjector.Lifestyles;
using Xunit;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Repository;

namespace Batch.Tests
{
	/// <summary>EmailBackups backs up only departments with a paid subscription (a DeptApp row whose CCNbr is not
	/// "Trial" and that has no DateSubEnd). The test begins behind that purchase check: its own setup gives the trial
	/// signup's department the subscription row that a purchase leaves. The items come through the public REST API;
	/// the department's backup settings (Validation rows EmailBackups-Freq, -Emails, -Password, which no program
	/// here sets) are written by the test.</summary>
	[Collection("batch")]
	public class EmailBackupsTests
	{
		private readonly BatchFixture _batch;
		private readonly string _tag = Guid.NewGuid().ToString("N").Substring(0, 10);

		public EmailBackupsTests(BatchFixture batch) { _batch = batch; }

		[Fact]
		public void EmailBackups_zips_a_paid_departments_items_and_mails_the_link_but_skips_a_trial_department()
		{
			int paidDept, projectId, trialDept;
			const string password = "Zip-Secret-1";
			var paidMail = "backups." + _tag + "@paid.test";
			var trialMail = "backups." + _tag + "@trial.test";
			using (var rest = new RunningProgram("AlmeVia.Host.Start/src/bin/Debug/AlmeVia.Host.Start.exe", "", "http://127.0.0.1:8088/", "/resources"))
			using (var api = new RunningProgram("stubs/AspNetHost/bin/Debug/AspNetHost.exe", "--app ralbeRio.Host.AspNet/src --port 8797",
				"http://127.0.0.1:8797/", "/api/login/status"))
			{
				var account = TrialAccount.Create(rest, api);
				projectId = int.Parse(Regex.Match(rest.Send("GET", "/api/v1/projects", null, account.BasicAuth).Body, "\"id\":(\\d+)").Groups[1].Value);
				Func<string, string, RunningProgram.Reply> post = (items, body) => rest.Send("POST", "/api/v1/projects/" + projectId + "/" + items, body, account.BasicAuth);
				foreach (var reply in new[]
				{
					post("defects", "{\"title\":\"Backup defect one " + _tag + "\",\"status\":\"Active\"}"),
					post("defects", "{\"title\":\"Backup defect two " + _tag + "\",\"status\":\"New\"}"),
					post("requirements", "{\"title\":\"Backup requirement " + _tag + "\",\"status\":\"Active\",\"active\":true}"),
					post("tests", "{\"title\":\"Backup test " + _tag + "\",\"status\":\"New\",\"test_steps\":[{\"seq\":1,\"step\":\"Open the page\",\"expected_result\":\"It opens\"}]}"),
					post("releases", "{\"title\":\"Backup release " + _tag + "\",\"release_type\":\"Release\",\"status_code\":\"Active\",\"is_active\":true," +
						"\"est_start_date\":\"2027-01-04\",\"est_finish_date\":\"2027-03-31\"}")
				})
					Assert.True(reply.Status == 200, reply.ToString());
			}
			using (ThreadScopedLifestyle.BeginScope(_batch.Container))
			{
				paidDept = _batch.Get<IProjectRepository>().Get(projectId).DeptId;
				// What a purchase leaves on the department's subscription row: a card instead of "Trial", billed today.
				var deptApps = _batch.Get<IDeptAppRepository>();
				var subscription = deptApps.GetByDeptId(paidDept);
				subscription.CCNbr = "************1111";
				subscription.CCTypeCode = "Visa";
				subscription.CCExpireDate = DateTime.Today.AddYears(2);
				subscription.DateLastBill = DateTime.Today;
				subscription.LastBillAmt = 49.95m;
				deptApps.Update(subscription);
				// The mistake: a department still on its trial, with the same settings.
				trialDept = _batch.NewAccount(_tag).Dept.Id;
				var validations = _batch.Get<IValidationRepository>();
				foreach (var dept in new[] { Tuple.Create(paidDept, paidMail), Tuple.Create(trialDept, trialMail) })
				{
					Action<string, string, string> setting = (type, code, description) => validations.Add(new Validation { AppCode = BatchFixture.AppCode,
						ProjectId = dept.Item1, ValidationType = type, Code = code, Description = description, IsActive = true, SortOrder = 1, UpdateUserId = 0 });
					setting("EmailBackups-Freq", "Daily", "Daily");
					setting("EmailBackups-Emails", dept.Item2, dept.Item2);
					setting("EmailBackups-Password", password, password);
				}
			}

			var log = _batch.RunJob("EmailBackups");

			var mail = Assert.Single(_batch.MailsTo(paidMail));
			Assert.Matches("Subject: .* Backup Files", mail);
			// The HTML body, base64 as sent, holds the link to the published copy.
			var body = Encoding.UTF8.GetString(Convert.FromBase64String(mail.Substring(mail.IndexOf("\r\n\r\n") + 4)));
			Assert.Contains("http://127.0.0.1/common/EmailBackupPub/Backups-" + paidDept + "-", body);
			Assert.Empty(_batch.MailsTo(trialMail));
			using (ThreadScopedLifestyle.BeginScope(_batch.Container))
			{
				var backups = _batch.Get<IEmailBackupRepository>();
				var backup = backups.GetCollection(x => x.DeptId == paidDept).SingleOrDefault();
				Assert.True(backup != null, log);
				Assert.Empty(backups.GetCollection(x => x.DeptId == trialDept));
				var zip = _batch.Get<IZipProvider>();
				Assert.Contains("Defects-" + paidDept + ".csv", zip.Files(backup.PublicFileName));
				Func<string, string> entry = name => new StreamReader(zip.UnzipFile(backup.PublicFileName, name + "-" + paidDept + ".csv", password)).ReadToEnd();
				var defects = entry("Defects");
				Assert.Contains("Backup defect one " + _tag, defects);
				Assert.Contains("Backup defect two " + _tag, defects);
				Assert.Contains("Backup requirement " + _tag, entry("Requirements"));
				Assert.Contains("Open the page", entry("Tests"));
				Assert.Contains("Backup release " + _tag, entry("Releases"));
			}
		}
	}
}
