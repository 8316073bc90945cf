using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Backend.Tests;
using SimpleInjector.Lifestyles;
using Xunit;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;

namespace Batch.Tests
{
	/// <summary>The scheduler service (067) started by its README start: it runs the jobs of its Settings.xml on their
	/// intervals, in-process, from the job library beside the console runner.</summary>
	[Collection("batch")]
	public class SchedulerTests
	{
		private readonly BatchFixture _batch;
		private readonly string _tag = Guid.NewGuid().ToString("N").Substring(0, 10);

		public SchedulerTests(BatchFixture batch) { _batch = batch; }

		[Fact]
		public void Scheduler_runs_the_task_reminders_job_on_its_interval()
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

			var bin = Path.Combine(RunningProgram.Root, "067_SoltaVo/src/bin/Debug");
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
					// The first check comes after CheckInterval (30 s); every job is then due, and the reminders job sends the mail.
					for (var waited = 0; _batch.MailsTo(account.Person.Email).Length == 0 && waited < 900; waited += 5)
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

			var mail = Assert.Single(_batch.MailsTo(account.Person.Email));
			Assert.Contains("TaskId=" + task.Id + "&amp;AppCode=" + BatchFixture.AppCode, mail);
		}
	}
}
