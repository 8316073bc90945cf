using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Backend.Tests;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Common.Tests
{
	/// <summary>E-mail alerts and sending e-mail (InternalAPI, SOAP API), in the account's session behind the department
	/// switch.</summary>
	[Collection("Common")]
	public class AlertsAndPreferencesTests
	{
		private readonly CommonPrograms _programs;

		public AlertsAndPreferencesTests(CommonPrograms programs)
		{
			_programs = programs;
		}

		private static string Message(JToken reply)
		{
			return (string)reply["errors"][0]["message"];
		}

		/// <summary>The batch job that sends the e-mail batches, run as its README start runs it; its mail goes to the
		/// SMTP stand-in of the fixture.</summary>
		private static void SendEmailBatches()
		{
			var bin = Path.Combine(RunningProgram.Root, "ConsoleRunner/src/bin/Debug");
			var start = new ProcessStartInfo("mono", "\"" + Path.Combine(bin, "ConsoleRunner.exe") + "\" runjob -n SendEmailBatches")
				{ UseShellExecute = false, WorkingDirectory = bin };
			start.EnvironmentVariables["MONO_IOMAP"] = "all";
			using (var job = Process.Start(start))
				Assert.True(job.WaitForExit(300000), "SendEmailBatches did not end.");
		}

		/// <summary>Two e-mail alerts on defects are added and listed (off until the user turns them on); the one on
		/// all updates, turned on in the project, queues an e-mail batch when a defect is added, which the batch job sends;
		/// turning it on in a project the user cannot reach gets the manager's error.</summary>
		[Fact]
		public void AnEmailAlertOnDefectsIsQueuedAndSent()
		{
			var alerts = _programs.UiProject + "/emailalerts";
			var all = (int)_programs.SendInternal("POST", alerts, "{\"Title\":\"Any defect change\",\"EntityCode\":\"Bugs\",\"EventRule\":\"AllUpdates\"}", 200)["Id"];
			_programs.SendInternal("POST", alerts, "{\"Title\":\"Defect assigned to me\",\"EntityCode\":\"Bugs\",\"EventRule\":\"Assignee\"}", 200);
			var listed = _programs.SendInternal("GET", alerts, null, 200)["Results"];
			Assert.Equal(new[] { "Any defect change:AllUpdates:off", "Defect assigned to me:Assignee:off" }, listed.Where(a => (string)a["EntityCode"] == "Bugs")
				.Select(a => (string)a["Title"] + ":" + (string)a["EventRule"] + ":" + (string)a["SendEmail"]).OrderBy(x => x).ToArray());

			var turnOn = "{\"CurrentProjectId\":" + _programs.ProjectId + ",\"State\":true}";
			Assert.True((bool)_programs.SendInternal("POST", alerts + "/" + all + "/sendemail", turnOn, 200)["State"]);
			var title = "Alerted " + Guid.NewGuid().ToString("N").Substring(0, 8);
			var defect = (int)_programs.SendInternal("POST", _programs.UiProject + "/bugs", "{\"Title\":\"" + title + "\"}", 200)["Id"];
			// Off again, so that the defects of the other tests queue no more alerts.
			Assert.False((bool)_programs.SendInternal("POST", alerts + "/" + all + "/sendemail", turnOn.Replace("true", "false"), 200)["State"]);

			SendEmailBatches();
			var mail = Directory.GetFiles(_programs.MailDir, "*.eml").Single(f => File.ReadAllText(f).Contains(title));
			Assert.Matches("Subject: \\w+ " + Regex.Escape("[Added Defect " + defect + "-" + title + "]"), File.ReadAllText(mail));
			Assert.Contains(_programs.Account.Email, File.ReadAllLines(mail).First(l => l.StartsWith("X-Envelope-To:")));
			// The other tests count the mails sent to the account.
			File.Delete(mail);

			Assert.Equal("You do not have access to the project '999999'.",
				Message(_programs.SendInternal("POST", alerts + "/" + all + "/sendemail", turnOn.Replace(_programs.ProjectId.ToString(), "999999"), 403)));
		}

		/// <summary>A defect sent by e-mail through InternalAPI reaches both addresses with its title put in the subject,
		/// and the sending is noted on the defect; two addresses in one entry get the validator's error.</summary>
		[Fact]
		public void ADefectIsSentByEmail()
		{
			var unique = Guid.NewGuid().ToString("N").Substring(0, 8);
			var title = "Mailed " + unique;
			var defect = _programs.UiProject + "/bugs/" + (int)_programs.SendInternal("POST", _programs.UiProject + "/bugs", "{\"Title\":\"" + title + "\"}", 200)["Id"];
			var to = new[] { "to-" + unique + "@example.test", "cc-" + unique + "@example.test" };
			_programs.SendInternal("POST", defect + "/sendemail/send", "{\"EmailSubject\":\"About {Title}\",\"EmailBody\":\"Please look at it.\",\"To\":[\"" +
				to[0] + "\"],\"Cc\":[\"" + to[1] + "\"]}", 204);
			foreach (var address in to)
				Assert.Contains("Subject: About " + title, _programs.MailsTo(address).Single());
			Assert.Contains("sent email to " + to[0] + "; " + to[1], (string)_programs.SendInternal("GET", defect + "/notes", null, 200)["Results"][0]["Description"]);

			Assert.StartsWith("The following email addresses are invalid: " + to[0] + "," + to[1], Message(_programs.SendInternal("POST",
				defect + "/sendemail/send", "{\"EmailSubject\":\"x\",\"EmailBody\":\"x\",\"To\":[\"" + to[0] + "," + to[1] + "\"]}", 400)));
		}

		/// <summary>An e-mail sent by a SOAP client to two addresses reaches the SMTP server with its subject and
		/// body; one without a subject gets the service's fault.</summary>
		[Fact]
		public void ASoapClientSendsEmail()
		{
			var unique = Guid.NewGuid().ToString("N").Substring(0, 8);
			var to = new[] { "soap-" + unique + "@example.test", "soap-cc-" + unique + "@example.test" };
			_programs.CallSoap("SendEmail", "<From>" + _programs.Account.Email + "</From><To>" + to[0] + "</To><CC>" + to[1] +
				"</CC><Subject>Build " + unique + " is ready</Subject><EmailBody>Line one\nLine two</EmailBody>");
			foreach (var address in to)
			{
				var mail = _programs.MailsTo(address).Single();
				Assert.Contains("Subject: Build " + unique + " is ready", mail);
				Assert.Contains("Line one<br>Line two", mail);
			}

			Assert.Contains("Some required data is missing", _programs.CallSoap("SendEmail", "<From>" + _programs.Account.Email + "</From><To>" +
				to[0] + "</To><EmailBody>No subject</EmailBody>").ToString());
		}
	}
}
