using System;
using System.IO;
using System.Linq;
using SimpleInjector.Lifestyles;
using Xunit;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;

namespace Batch.Tests
{
	/// <summary>One test per batch job: data made through the jobs' own managers, the job run by the console runner as
	/// its README start does, and what it changed in the database, on disk or in the mail that reached the SMTP
	/// stand-in read back.</summary>
	[Collection("batch")]
	public class BatchJobTests
	{
		private readonly BatchFixture _batch;
		private readonly string _tag = Guid.NewGuid().ToString("N").Substring(0, 10);

		public BatchJobTests(BatchFixture batch) { _batch = batch; }

		[Fact]
		public void TaskReminders_mails_each_due_reminder_once_and_marks_it_notified()
		{
			Account account;
			ProjectTask due, later;
			using (ThreadScopedLifestyle.BeginScope(_batch.Container))
			{
				account = _batch.NewAccount(_tag);
				var tasks = _batch.Get<ITaskManager>();
				Func<string, ProjectTask> task = title => tasks.Add(new ProjectTask { ProjectId = account.Project.Id, TaskTypeCode = "Task",
					Title = title + " " + _tag, DateBegin = DateTime.Today.AddDays(1), OwnerUserId = account.Person.Id, UpdateUserId = account.Person.Id });
				due = task("Call the customer");
				later = task("Write the report");
				var reminders = _batch.Get<IPersonTaskRepository>();
				Func<ProjectTask, DateTime, PersonTask> remind = (t, at) => reminders.Add(new PersonTask { ProjectId = account.Project.Id,
					UserId = account.Person.Id, TaskId = t.Id, DateReminder = at, DateReminderServerTime = at, ReminderUnits = 15,
					ReminderDuration = "Minutes", IsNotified = false, UpdateUserId = account.Person.Id });
				remind(due, DateTime.Now.AddMinutes(-5));
				remind(later, DateTime.Now.AddDays(2));
			}

			var log = _batch.RunJob("TaskReminders");

			var mails = _batch.MailsTo(account.Person.Email);
			Assert.True(mails.Length == 1, log);
			Assert.Contains("Subject: ProjectTasks reminder from", mails[0]);
			Assert.Contains("TaskId=" + due.Id + "&amp;AppCode=" + BatchFixture.AppCode, mails[0].Replace("=\r\n", ""));
			using (ThreadScopedLifestyle.BeginScope(_batch.Container))
			{
				var reminders = _batch.Get<IPersonTaskRepository>();
				Assert.True(reminders.GetCollection(x => x.TaskId == due.Id).Single().IsNotified);
				Assert.False(reminders.GetCollection(x => x.TaskId == later.Id).Single().IsNotified);
			}

			// A reminder already sent is not sent again.
			_batch.RunJob("TaskReminders");
			Assert.Single(_batch.MailsTo(account.Person.Email));
		}
	}
}
