/*
 * Exercises the SOAP service end to end through the shared fixture. A defect is added; audits,
 * error and timing logs, mail and change lists are then written and read back; finally a commit
 * message naming the defect closes it. Each run tags its rows with a fresh mark, so direct
 * database queries and criteria loads pick out only this run's data from a shared database. Mail
 * starts a local SMTP server process, waits for its port, and kills it afterwards. Listening is
 * the port probe used both before that start and while waiting.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;
using static Backend.Tests.Database;
using static ZenriVia.Tests.ZenriViaPrograms;

namespace ZenriVia.Tests
{
	/// <summary>
	/// Tests in this collection share one ZenriViaPrograms instance, so the services and the trial
	/// account are started once for all of them.
	/// </summary>
	[Collection("zenriVia")]
	public class LogsAndScmTests
	{
		private readonly ZenriViaPrograms _programs;

		public LogsAndScmTests(ZenriViaPrograms programs)
		{
			_programs = programs;
		}

		/// <summary>Two audits of a defect added without a fault read back, an error and a timing logged, a message sent
		/// to two people through the SMTP stand-in (one without a subject refused), change lists with files added, found, deleted
		/// (a deleted one not found), and a commit naming the defect closing it through SCMUpdate.</summary>
		[Fact]
		public void AuditsLogsMailAndChangeLists()
		{
			var auth = _programs.AuthenticationData();
			// The "N" format gives 32 hex digits with no dashes; the mark is appended to sources,
			// tasks, subjects and descriptions so that matching on it isolates this run's rows.
			var mark = Guid.NewGuid().ToString("N");
			var bug = Value(_programs.Call("Bugs_Add", auth + "<Bug><Title>Wrong total</Title><StatusCode>New</StatusCode></Bug><SendEmailAlert>false</SendEmailAlert>"),
				"Bugs_AddResult");

			// The second audit has an empty OldValue; a reply with no faultstring is the success
			// check for each add.
			foreach (var change in new[] { "<Title>Title</Title><OldValue>Total</OldValue><NewValue>Wrong total</NewValue>",
				"<Title>PriorityCode</Title><OldValue></OldValue><NewValue>High</NewValue>" })
				Assert.Null(Value(_programs.Call("Audits_Add", auth + "<Audit><FKId>" + bug + "</FKId><EntityCode>Bugs</EntityCode>" + change + "</Audit>"), "faultstring"));
			// Ordering by DateCreated lets the NewValue sequence be compared in insertion order.
			var audits = _programs.Call("Audits_LoadElevated", auth + "<EntityCode>Bugs</EntityCode><Where>FKId = " + bug + "</Where><OrderBy>DateCreated</OrderBy>");
			Assert.Equal(new[] { "Wrong total", "High" }, Values(audits, "NewValue"));
			// The audit requests carry no ProjId, so the one read back must be filled in from the
			// login context.
			Assert.Equal(Value(_programs.LoginInfo, "ProjId"), Value(audits, "ProjId"));

			_programs.Call("DbLogs_Add", auth + "<DbLog><SeverityCode>3-Error</SeverityCode><ErrSource>client." + mark + "</ErrSource><ErrNumber>17</ErrNumber>" +
				"<Description>Disk full</Description></DbLog>");
			// The error row is read straight from the table; the user id comes from the
			// authentication data, since the payload has none.
			Assert.Equal("17|Disk full|" + Value(_programs.LoginInfo, "UserId"), Psql("SELECT errnumber || '|' || description || '|' || userid FROM dbo.dblogs WHERE errsource = 'client." + mark + "'"));
			_programs.Call("PerfLogs_Add", auth + "<PerfLog><BeginDateTime>2026-01-02T10:00:02</BeginDateTime><EndDateTime>2026-01-02T10:00:05</EndDateTime><Task>client." +
				mark + "</Task></PerfLog>");
			// The begin and end times are three seconds apart, so the stored response time must be
			// 3.
			Assert.Equal("3", Psql("SELECT totresponseinsecs FROM dbo.perflogs WHERE task = 'client." + mark + "'"));

			Mail(auth, mark);

			var lists = new[] { "First change", "Second change" }.Select(d => Value(_programs.Call("SCMChangeLists_Add", auth + "<Description>" + d + " " + mark +
				"</Description>"), "SCMChangeLists_AddResult")).ToArray();
			// Both files go into the first list only, which leaves the second list empty for its
			// later delete.
			var files = new[] { "src/total.cs", "src/sum.cs" }.Select(f => Value(_programs.Call("SCMChangeListFile_Add", auth + "<Comment>Sum fixed</Comment><Revision>41</Revision>" +
				"<Author>dev</Author><FilePath>" + f + "</FilePath><ChangeListID>" + lists[0] + "</ChangeListID>"), "SCMChangeListFile_AddResult")).ToArray();
			var found = _programs.Call("SCMChangeLists_LoadByCriteria", auth + "<Condition></Condition><Sorting></Sorting><PageSize>100</PageSize><PageNumber>1</PageNumber>");
			// Other runs may leave change lists in the page, so only descriptions ending with the
			// mark are compared, in returned order.
			Assert.Equal(new[] { "First change " + mark, "Second change " + mark }, Values(found, "Description").Where(d => d.EndsWith(mark)));
			Assert.Equal("src/sum.cs", Value(_programs.Call("SCMChangeListFile_Load", auth + "<ChangeListFileId>" + files[1] + "</ChangeListFileId>"), "FilePath"));
			_programs.Call("SCMChangeListFile_Delete", auth + "<ChangeListFileId>" + files[1] + "</ChangeListFileId>");
			var left = _programs.Call("SCMChangeListFile_LoadByCriteria", auth + "<Condition></Condition><Sorting></Sorting><PageSize>100</PageSize><PageNumber>1</PageNumber>");
			Assert.Contains(files[0], Values(left, "ChangeListFileId"));
			Assert.DoesNotContain(files[1], Values(left, "ChangeListFileId"));
			_programs.Call("SCMChangeLists_Delete", auth + "<ChangeListId>" + lists[1] + "</ChangeListId>");
			// After deletion the load replies with a SOAP fault, and Fault joins its kind and
			// text.
			Assert.Equal("LoadException: The Change List was not found.", Fault(_programs.Call("SCMChangeLists_Load", auth + "<ChangeListId>" + lists[1] + "</ChangeListId>")));

			// SCMUpdate authenticates with loose userId and passCode elements, not an
			// AuthenticationData block. The comment names the defect as D:id with a status tag,
			// and the two paths are pipe-separated.
			Assert.Equal("1", Value(_programs.Call("SCMUpdate", "<userId>" + Value(_programs.LoginInfo, "UserId") + "</userId><passCode>" + _programs.Account.Password +
				"</passCode><appCode>agSP</appCode><commentText>Fixed D:" + bug + " [status:Closed] " + mark + "</commentText><author>dev</author><revision>42</revision>" +
				"<filePath>src/total.cs|src/view.cs</filePath>"), "SCMUpdateResult"));
			var closed = _programs.Call("Bugs_Load", auth + "<BugId>" + bug + "</BugId>");
			Assert.Equal(new[] { "Closed", "1" }, new[] { Value(closed, "StatusCode"), Value(closed, "NbrNotes") });
			var commit = Values(_programs.Call("SCMChangeLists_LoadByCriteria", auth + "<Condition></Condition><Sorting></Sorting><PageSize>100</PageSize><PageNumber>1</PageNumber>"),
				"Description").Where(d => d.EndsWith(mark)).ToArray();
			// The commit adds a change list whose description is the commit text, while the
			// deleted second list no longer appears.
			Assert.Equal(new[] { "First change " + mark, "Fixed D:" + bug + " [status:Closed] " + mark }, commit);
		}

		/// <summary>SendEmail through the SMTP stand-in on its port 2525.</summary>
		private void Mail(string auth, string mark)
		{
			// A per-run folder for the server's message files, so the single .eml found later
			// belongs to this run.
			var dir = Path.Combine(Path.GetTempPath(), "zenrivia-mail-" + mark);
			Directory.CreateDirectory(dir);
			// Checked before the start so that another listener on 2525 is not mistaken for the
			// new process.
			Assert.False(Listening(), "Another program holds the SMTP port 2525.");
			using (var smtp = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(Backend.Tests.RunningProgram.Root, "stubs/SmtpServer/bin/Debug/SmtpServer.exe") +
				"\" --port 2525 --dir \"" + dir + "\"") { UseShellExecute = false, RedirectStandardOutput = true }))
			{
				try
				{
					// Polls up to 60 times at 250 ms, about 15 seconds, and fails early if the
					// process exits.
					for (var tries = 0; !Listening(); tries++)
					{
						Assert.True(tries < 60 && !smtp.HasExited, "The SMTP stand-in did not start.");
						Thread.Sleep(250);
					}
					_programs.Call("SendEmail", auth + "<From>backend@localhost</From><To>ann@example.com;bob@example.com</To><CC>cy@example.com</CC><Subject>Build " + mark +
						"</Subject><EmailBody>The build is green.</EmailBody>");
					// The refused send must leave no second message file, which Single below
					// depends on.
					Assert.Equal("InternalException: An internal error occurred while processing the request.", Fault(_programs.Call("SendEmail", auth +
						"<From>backend@localhost</From><To>ann@example.com</To><Subject></Subject><EmailBody>No subject</EmailBody>")));
					var mail = File.ReadAllText(Directory.GetFiles(dir, "*.eml").Single());
					Assert.Contains("Subject: Build " + mark, mail);
					foreach (var address in new[] { "ann@example.com", "bob@example.com", "cy@example.com" })
						Assert.Contains(address, mail.Split('\n').First(l => l.StartsWith("X-Envelope-To:")));
				}
				finally
				{
					// Runs even when an assertion fails, freeing port 2525 for the next run.
					smtp.Kill();
					smtp.WaitForExit(10000);
				}
			}
		}

		private static bool Listening()
		{
			try
			{
				// A completed connect means something listens on loopback 2525; a refused one
				// throws SocketException, which is read as not listening.
				using (var client = new TcpClient()) { client.Connect(IPAddress.Loopback, 2525); return true; }
			}
			catch (SocketException)
			{
				return false;
			}
		}
	}
}
