using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using Backend.Tests;
using SimpleInjector.Lifestyles;
using Xunit;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;

namespace Batch.Tests
{
	/// <summary>The scheduler service (SoltaVo) started by its README start: it runs the jobs of its Settings.xml on their
	/// intervals, in-process, from the job library beside the console runner.</summary>
	[Collection("batch")]
	public class SchedulerTests
	{
		private readonly BatchFixture _batch;
		private readonly string _tag = Guid.NewGuid().ToString("N").Substring(0, 10);

		public SchedulerTests(BatchFixture batch) { _batch = batch; }

		/// <summary>The first check starts every enabled job of Settings.xml at once; each runs to its end with no
		/// configuration error (DeleteTempFiles takes the stale file and the old empty folder of FEDir\Temp, the reminders
		/// job sends the mail).</summary>
		[Fact]
		public void Scheduler_runs_every_job_of_its_first_check()
		{
			Account account;
			ProjectTask task;
			using (ThreadScopedLifestyle.BeginScope(_batch.Container))
			{
				account = _batch.NewAccount(_tag);
				task = _batch.Get<ITaskManager>().Add(new ProjectTask { ProjectId = account.Project.Id, TaskTypeCode = "Task",
					Title = "Renew the certificate " + _tag, DateBegin = DateTime.Today, OwnerUserId = account.Person.Id, UpdateUserId = account.Person.Id });
				_batch.Get<IPersonTaskRepository>().Add(new PersonTask { ProjectId = account.Project.Id, UserId = account.Person.Id,
					TaskId = task.Id, DateReminder = DateTime.Now.AddMinutes(-1), DateReminderServerTime = DateTime.Now.AddMinutes(-1),
					ReminderUnits = 1, ReminderDuration = "Minutes", IsNotified = false, UpdateUserId = account.Person.Id });
			}
			var temp = Path.Combine((string)Microsoft.Win32.Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\SydeNor\Server Information", "FEDir", null),
				"Temp", "scheduler-" + _tag);
			var stale = Path.Combine(temp, "stale.txt");
			Directory.CreateDirectory(Path.Combine(temp, "old"));
			File.WriteAllText(stale, "old");
			File.SetLastWriteTime(stale, DateTime.Now.AddHours(-3));
			Directory.SetLastWriteTime(Path.Combine(temp, "old"), DateTime.Now.AddHours(-3));

			var bin = Path.Combine(RunningProgram.Root, "SoltaVo/src/bin/Debug");
			// The service logs to logs/ServiceManager.log, each job to logs/<its class>.log; only what this run adds is read.
			var jobs = XDocument.Load(Path.Combine(bin, "Settings.xml")).Descendants("Job").Where(j => (string)j.Attribute("Enabled") == "true")
				.ToDictionary(j => (string)j.Attribute("Name"), j => ((string)j.Element("ClassName")).Split('.').Last());
			var logs = jobs.Values.Concat(new[] { "ServiceManager" }).ToDictionary(x => Path.Combine(bin, "logs", x + ".log"), x => 0L);
			foreach (var file in logs.Keys.Where(File.Exists).ToArray())
				logs[file] = new FileInfo(file).Length;
			Func<string, string> logOf = name =>
			{
				var file = Path.Combine(bin, "logs", name + ".log");
				if (!File.Exists(file)) return "";
				using (var stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
				{
					stream.Seek(logs[file], SeekOrigin.Begin);
					return new StreamReader(stream).ReadToEnd();
				}
			};
			Func<bool> allEnded = () => jobs.Keys.All(j => logOf("ServiceManager").Contains("The job " + j + " has been executed completely."));
			// mono-service does not start while the lock file of an ended earlier run is still there.
			File.Delete("/tmp/soltavo-tests.lock");
			var start = new ProcessStartInfo("mono-service", "--no-daemon -d:\"" + bin + "\" -l:/tmp/soltavo-tests.lock \"" + Path.Combine(bin, "SoltaVo.exe") + "\"")
			{
				WorkingDirectory = RunningProgram.Root, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true
			};
			start.EnvironmentVariables["MONO_IOMAP"] = "all";
			using (var service = Process.Start(start))
			{
				service.OutputDataReceived += (s, e) => { };
				service.ErrorDataReceived += (s, e) => { };
				service.BeginOutputReadLine();
				service.BeginErrorReadLine();
				try
				{
					// The first check comes after CheckInterval (30 s); every job is then due.
					for (var waited = 0; !allEnded() && waited < 900; waited += 5)
					{
						Assert.False(service.HasExited, "The scheduler stopped.");
						Thread.Sleep(5000);
					}
				}
				finally
				{
					if (!service.HasExited) service.Kill();
					service.WaitForExit(10000);
				}
			}

			Assert.True(allEnded(), logOf("ServiceManager"));
			// UsageStatisticsToMarketo runs in an app domain of its own, which logs beside the job library and writes no stop line.
			foreach (var job in jobs.Values.Where(j => j != "UsageStatisticsToMarketo"))
				Assert.True(logOf(job).Contains(job + " has stopped.") && !logOf(job).Contains("The configuration is invalid"), job + ": " + logOf(job));
			Assert.False(File.Exists(stale));
			Assert.False(Directory.Exists(Path.Combine(temp, "old")));
			var mail = Assert.Single(_batch.MailsTo(account.Person.Email));
			Assert.Contains("TaskId=" + task.Id + "&amp;AppCode=" + BatchFixture.AppCode, mail);
		}
	}
}
