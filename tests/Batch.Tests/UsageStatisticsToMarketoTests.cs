/*
 * Makes two accounts and starts the MarketoServer process under mono on port 8241, which writes
 * what it is sent into a temporary folder. It runs the UsageStatisticsToMarketo job and reads that
 * folder back in file-name order. Each account's email must appear in a createOnly body and in
 * updateOnly bodies carrying lifetime and recent usage of 0, a leads input starting with id 1 must
 * appear, and the log must hold no ERROR. A second run must log the first lead as skipped. The
 * server process is killed in finally.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Backend.Tests;
using SimpleInjector.Lifestyles;
using Xunit;

namespace Batch.Tests
{
	[Collection("batch")]
	public class UsageStatisticsToMarketoTests
	{
		private readonly BatchFixture _batch;
		private readonly string _tag = Guid.NewGuid().ToString("N").Substring(0, 10);

		public UsageStatisticsToMarketoTests(BatchFixture batch) { _batch = batch; }

		[Fact]
		public void UsageStatisticsToMarketo_posts_the_trial_departments_as_leads_with_their_usage_and_skips_known_ones_on_a_second_run()
		{
			string first, second;
			// The suffixes a and b keep the two accounts of one run apart; each is made in its own
			// scope.
			using (ThreadScopedLifestyle.BeginScope(_batch.Container)) first = _batch.NewAccount(_tag + "a").Person.Email;
			using (ThreadScopedLifestyle.BeginScope(_batch.Container)) second = _batch.NewAccount(_tag + "b").Person.Email;
			// The marketing service stand-in on the loopback address of the job's Settings.xml (processAll: every lead).
			var dir = Path.Combine(Path.GetTempPath(), "batch-marketo-" + _tag);
			var start = new ProcessStartInfo("mono", "\"" + Path.Combine(RunningProgram.Root, "stubs/MarketoServer/bin/Debug/MarketoServer.exe") +
				"\" --port 8241 --client batchjobs:batchjobs --dir \"" + dir + "\"") { UseShellExecute = false, RedirectStandardOutput = true };
			using (var marketo = Process.Start(start))
			{
				try
				{
					// The job runs only after the server has written its first line.
					marketo.StandardOutput.ReadLine();
					var log = _batch.RunJob("UsageStatisticsToMarketo");
					var posted = Directory.GetFiles(dir).OrderBy(x => x).Select(File.ReadAllText).ToArray();
					foreach (var email in new[] { first, second })
					{
						Assert.Contains(posted, x => x.Contains("\"createOnly\"") && x.Contains("{\"Email\":\"" + email + "\"}"));
						// The usage field name is matched with \w+ before _Lifetime_Usage__c, and
						// the email is escaped because it contains dots; the value must be exactly
						// 0.
						Assert.Contains(posted, x => x.Contains("\"updateOnly\"") && Regex.IsMatch(x, "\\{\"Email\":\"" + Regex.Escape(email) + "\",\"\\w+_Lifetime_Usage__c\":0\\}"));
						Assert.Contains(posted, x => x.Contains("\"updateOnly\"") && Regex.IsMatch(x, "\\{\"Email\":\"" + Regex.Escape(email) + "\",\"\\w+_Recent_Usage__c\":0\\}"));
					}
					Assert.Contains(posted, x => x.Contains("{\"input\":{\"leads\":[{\"id\":1}"));
					Assert.DoesNotContain("ERROR", log);

					// The harmless mistake: the job run again; the service refuses to create the leads it has, which the job logs.
					log = _batch.RunJob("UsageStatisticsToMarketo");
					// The skip message is looked for in the second run's log only.
					Assert.Contains("Lead '" + first + "' was skipped. Reason: Lead already exists", log);
				}
				finally
				{
					marketo.Kill();
					// After Kill, the test waits at most five seconds for the process to exit.
					marketo.WaitForExit(5000);
				}
			}
		}
	}
}
