/*
 * Each test makes its rows through the jobs' own managers and repositories inside a thread-scoped
 * container scope, ends that scope, runs one job as a separate process through the shared
 * BatchFixture, then opens a new scope to read back what changed. A random tag per test goes into
 * titles, names and addresses, so rows and mail left by other tests on the same database and mail
 * folder are not counted. The job's log is given as the message of the first assertion after each
 * run, so a failure shows what the job printed.
 */
using System;
using System.IO;
using System.Linq;
using SimpleInjector.Lifestyles;
using Xunit;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Common.Domain.Views;
using ZALNETIA.Common.Contracts;

namespace Batch.Tests
{
	/// <summary>One test per batch job: data made through the jobs' own managers, the job run by the console runner as
	/// its README start does, and what it changed in the database, on disk or in the mail that reached the SMTP
	/// stand-in read back.</summary>
	[Collection("batch")]
	public class BatchJobTests
	{
		private readonly BatchFixture _batch;
		/// <summary>
		/// xUnit builds a new instance for each test, so each test gets its own ten hex characters
		/// from a fresh GUID.
		/// </summary>
		private readonly string _tag = Guid.NewGuid().ToString("N").Substring(0, 10);

		public BatchJobTests(BatchFixture batch) { _batch = batch; }

		[Fact]
		public void TaskReminders_mails_each_due_reminder_once_and_marks_it_notified()
		{
			Account account;
			ProjectTask due, later;
			// Services resolved with Get here need an active thread scope; the scope ends before
			// the job starts and a new one is opened to check the result.
			using (ThreadScopedLifestyle.BeginScope(_batch.Container))
			{
				account = _batch.NewAccount(_tag);
				var tasks = _batch.Get<ITaskManager>();
				// Both tasks begin tomorrow; only their reminders differ, so the reminder time
				// alone decides which one is mailed.
				Func<string, ProjectTask> task = title => tasks.Add(new ProjectTask { ProjectId = account.Project.Id, TaskTypeCode = "Task",
					Title = title + " " + _tag, DateBegin = DateTime.Today.AddDays(1), OwnerUserId = account.Person.Id, UpdateUserId = account.Person.Id });
				due = task("Call the customer");
				later = task("Write the report");
				var reminders = _batch.Get<IPersonTaskRepository>();
				Func<ProjectTask, DateTime, PersonTask> remind = (t, at) => reminders.Add(new PersonTask { ProjectId = account.Project.Id,
					UserId = account.Person.Id, TaskId = t.Id, DateReminder = at, DateReminderServerTime = at, ReminderUnits = 15,
					ReminderDuration = "Minutes", IsNotified = false, UpdateUserId = account.Person.Id });
				// Five minutes past is due now; the other reminder, two days ahead, must stay
				// unsent and unmarked.
				remind(due, DateTime.Now.AddMinutes(-5));
				remind(later, DateTime.Now.AddDays(2));
			}

			var log = _batch.RunJob("TaskReminders");

			var mails = _batch.MailsTo(account.Person.Email);
			// Assert.True with the log, not Assert.Single, so a wrong count shows the job's
			// output.
			Assert.True(mails.Length == 1, log);
			Assert.Contains("Subject: ProjectTasks reminder from", mails[0]);
			// Removing "=\r\n" joins quoted-printable soft line breaks, so a link wrapped across
			// lines matches whole; the ampersand is escaped because the link sits in an HTML body.
			Assert.Contains("TaskId=" + due.Id + "&amp;AppCode=" + BatchFixture.AppCode, mails[0].Replace("=\r\n", ""));
			using (ThreadScopedLifestyle.BeginScope(_batch.Container))
			{
				var reminders = _batch.Get<IPersonTaskRepository>();
				// Single also fails if the job added a second reminder row for the task.
				Assert.True(reminders.GetCollection(x => x.TaskId == due.Id).Single().IsNotified);
				Assert.False(reminders.GetCollection(x => x.TaskId == later.Id).Single().IsNotified);
			}

			// A reminder already sent is not sent again.
			_batch.RunJob("TaskReminders");
			// Run twice, the mail count for the address stays at one.
			Assert.Single(_batch.MailsTo(account.Person.Email));
		}

		[Fact]
		public void TaskReminders_marks_the_reminder_of_each_person_on_a_task_notified()
		{
			Account account;
			ProjectTask task;
			using (ThreadScopedLifestyle.BeginScope(_batch.Container))
			{
				account = _batch.NewAccount(_tag);
				// The second person is added by the system user (0), as NewAccount adds the first.
				_batch.Get<ILorbevelRequestContext>().UserId = 0;
				// The second person joins the same department, so both reminders point at one task
				// in one project.
				var other = _batch.Get<IPersonManager>().Add(new Person { FirstName = "Ben", LastName = "Batch" + _tag,
					Email = "ben." + _tag + "@batch.test", Password = "Pass-" + _tag, TimeZoneCode = "GMT London, Dublin, Lisbon",
					IsActive = true, DeptId = account.Dept.Id, PrimaryDeptId = account.Dept.Id, UpdateUserId = account.Person.Id });
				// The request context goes back to the first person before the task is added.
				_batch.Get<ILorbevelRequestContext>().UserId = account.Person.Id;
				task = _batch.Get<ITaskManager>().Add(new ProjectTask { ProjectId = account.Project.Id, TaskTypeCode = "Task",
					Title = "Plan the release " + _tag, OwnerUserId = account.Person.Id, UpdateUserId = account.Person.Id });
				foreach (var person in new[] { account.Person, other })
					_batch.Get<IPersonTaskRepository>().Add(new PersonTask { ProjectId = account.Project.Id, UserId = person.Id,
						TaskId = task.Id, DateReminder = DateTime.Now.AddMinutes(-5), DateReminderServerTime = DateTime.Now.AddMinutes(-5),
						ReminderUnits = 15, ReminderDuration = "Minutes", IsNotified = false, UpdateUserId = account.Person.Id });
			}

			var log = _batch.RunJob("TaskReminders");

			using (ThreadScopedLifestyle.BeginScope(_batch.Container))
				Assert.All(_batch.Get<IPersonTaskRepository>().GetCollection(x => x.TaskId == task.Id), x => Assert.True(x.IsNotified, log));
		}

		[Fact]
		public void SendEmailBatches_sends_the_newest_alert_batch_settles_its_duplicates_and_cancels_stale_sending()
		{
			Account account;
			EmailBatch older, newer, stale;
			using (ThreadScopedLifestyle.BeginScope(_batch.Container))
			{
				account = _batch.NewAccount(_tag);
				var batches = _batch.Get<IEmailBatchRepository>();
				// SendToFilterSQL selects only this account's person, so any mail the batches
				// produce goes to one known address.
				Func<string, DateTime, EmailBatch> batch = (status, submitted) => batches.Add(new EmailBatch { EmailType = "Alert",
					StatusCode = status, DateSubmitted = submitted, FormName = "Defects", EmailSendFrom = account.Person.Email,
					EmailSubject = "Defect " + _tag + " changed", EmailBody = "<b>Defect changed</b> for [EMAILADDRESS]",
					SendToFilterSQL = "Select Email From View_Persons Where UserId = " + account.Person.Id,
					// The second address is no e-mail address: the sender skips it and the batch is a partial send.
					EmailSentTo = account.Person.Email + "; not-an-address", DeptId = account.Dept.Id,
					DateUpdated = DateTime.Now, UpdateUserId = account.Person.Id });
				// Two batches await sending, the newer submitted five minutes after the older; the
				// test expects one mail, from the newer.
				older = batch("Awaiting Send", DateTime.Now.AddMinutes(-10));
				newer = batch("Awaiting Send", DateTime.Now.AddMinutes(-5));
				// Fifteen days in "Sending now..." counts as stale; the test expects it cancelled,
				// not sent.
				stale = batch("Sending now...", DateTime.Now.AddDays(-15));
			}

			var log = _batch.RunJob("SendEmailBatches");

			// Exactly one message, though two batches were waiting: the older duplicate is settled
			// without a send of its own.
			var mail = Assert.Single(_batch.MailsTo(account.Person.Email));
			Assert.Contains("Subject: Defect " + _tag + " changed", mail);
			// The [EMAILADDRESS] token in the body is replaced by the recipient's address.
			Assert.Contains("Defect changed</b> for " + account.Person.Email, mail);
			using (ThreadScopedLifestyle.BeginScope(_batch.Container))
			{
				var batches = _batch.Get<IEmailBatchRepository>();
				var sent = batches.Get(newer.Id);
				Assert.True(sent.StatusCode == "Partial Send", log);
				// After the send EmailSentTo holds only the address that was mailed;
				// "not-an-address" is gone and NbrRecipients counts one.
				Assert.Equal(account.Person.Email, sent.EmailSentTo);
				Assert.Equal(1, sent.NbrRecipients);
				Assert.NotNull(sent.DateSent);
				// The older duplicate ends with the same status as the sent batch.
				Assert.Equal("Partial Send", batches.Get(older.Id).StatusCode);
				Assert.Equal("Cancelled", batches.Get(stale.Id).StatusCode);
			}
		}

		[Fact]
		public void DeleteOldEmailBatches_deletes_the_batches_older_than_six_months()
		{
			EmailBatch old, recent;
			using (ThreadScopedLifestyle.BeginScope(_batch.Container))
			{
				var account = _batch.NewAccount(_tag);
				var batches = _batch.Get<IEmailBatchRepository>();
				Func<string, EmailBatch> batch = subject => batches.Add(new EmailBatch { EmailType = "Template", StatusCode = "Sent",
					DateSubmitted = DateTime.Now, EmailSendFrom = account.Person.Email, EmailSubject = subject + " " + _tag,
					EmailBody = "Hello", DeptId = account.Dept.Id, DateUpdated = DateTime.Now, UpdateUserId = account.Person.Id });
				old = batch("Spring newsletter");
				recent = batch("Autumn newsletter");
				// Seven months back puts this batch past the six-month limit; the other keeps its
				// creation date and must survive.
				_batch.SetDateCreated("EmailBatches", "EmailBatchId", old.Id, DateTime.Now.AddMonths(-7));
			}

			var log = _batch.RunJob("DeleteOldEmailBatches");

			using (ThreadScopedLifestyle.BeginScope(_batch.Container))
			{
				var batches = _batch.Get<IEmailBatchRepository>();
				Assert.True(batches.Get(old.Id) == null, log);
				Assert.NotNull(batches.Get(recent.Id));
			}
		}

		[Fact]
		public void RemoveOldData_removes_db_logs_and_email_batches_older_than_the_days_given()
		{
			DbLog oldLog, newLog;
			EmailBatch oldBatch;
			using (ThreadScopedLifestyle.BeginScope(_batch.Container))
			{
				var account = _batch.NewAccount(_tag);
				var logs = _batch.Get<IDbLogRepository>();
				Func<string, DbLog> entry = text => logs.Add(new DbLog { UserId = account.Person.Id, AppCode = BatchFixture.AppCode,
					ProjectId = account.Project.Id, SeverityCode = "Error", ErrorSource = "Batch.Tests", ErrorNumber = 1,
					Description = text + " " + _tag, DateCreated = DateTime.Now });
				oldLog = entry("Old failure");
				newLog = entry("New failure");
				// DbLogs and EmailBatches are both set 91 days back, while newLog keeps its
				// current date, so one run must remove the old rows of both tables and leave the
				// new log.
				_batch.SetDateCreated("DbLogs", "DbLogId", oldLog.Id, DateTime.Now.AddDays(-91));
				oldBatch = _batch.Get<IEmailBatchRepository>().Add(new EmailBatch { EmailType = "Template", StatusCode = "Sent",
					DateSubmitted = DateTime.Now, EmailSendFrom = account.Person.Email, EmailSubject = "Old " + _tag, EmailBody = "Hello",
					DeptId = account.Dept.Id, DateUpdated = DateTime.Now, UpdateUserId = account.Person.Id });
				_batch.SetDateCreated("EmailBatches", "EmailBatchId", oldBatch.Id, DateTime.Now.AddDays(-91));
			}

			var log = _batch.RunJob("RemoveOldData");

			using (ThreadScopedLifestyle.BeginScope(_batch.Container))
			{
				var logs = _batch.Get<IDbLogRepository>();
				Assert.True(logs.Get(oldLog.Id) == null, log);
				Assert.NotNull(logs.Get(newLog.Id));
				// The email batch is looked up in its own repository, showing the job clears more
				// than one table.
				Assert.Null(_batch.Get<IEmailBatchRepository>().Get(oldBatch.Id));
			}
		}

		[Fact]
		public void TimeZoneOffsets_sets_each_time_zone_to_its_current_offset_and_skips_an_unknown_zone()
		{
			Validation sydney, unknown;
			using (ThreadScopedLifestyle.BeginScope(_batch.Container))
			{
				var account = _batch.NewAccount(_tag);
				var validations = _batch.Get<IValidationRepository>();
				// A project's own time zone rows: one that is off by an hour, one whose id the system does not know.
				Func<string, string, Validation> zone = (code, id) => validations.Add(new Validation { AppCode = "ALL", ProjectId = account.Project.Id,
					ValidationType = "TimeZone", Code = code + " " + _tag, Description = "3", Description2 = id, IsActive = true,
					SortOrder = 1, UpdateUserId = account.Person.Id });
				sydney = zone("Sydney", "Australia/Sydney");
				unknown = zone("Nowhere", "Nowhere Standard Time");
			}

			var log = _batch.RunJob("TimeZoneOffsets");

			// The expected text is worked out when the test checks, from this machine's zone data:
			// with Sydney on daylight saving TotalHours is 11 and the string is "11", otherwise
			// "10".
			var expected = TimeZoneInfo.FindSystemTimeZoneById("Australia/Sydney").GetUtcOffset(DateTime.UtcNow).TotalHours.ToString();
			using (ThreadScopedLifestyle.BeginScope(_batch.Container))
			{
				var validations = _batch.Get<IValidationRepository>();
				Assert.True(validations.Get(sydney.Id).Description == expected, log);
				// A zone id the system cannot find leaves the row's offset as it was, and the id
				// shows up in the log.
				Assert.Equal("3", validations.Get(unknown.Id).Description);
			}
			Assert.Contains("Nowhere Standard Time", log);
		}

		[Fact]
		public void DeleteTempFiles_deletes_the_files_and_empty_folders_of_FEDir_Temp_older_than_an_hour()
		{
			// FEDir as the jobs read it (HKLM\SOFTWARE\SydeNor\Server Information, FEDir).
			var feDir = (string)Microsoft.Win32.Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\SydeNor\Server Information", "FEDir", null);
			Assert.False(string.IsNullOrEmpty(feDir));
			// A folder of its own under FEDir\Temp keeps this test's files apart from others.
			var temp = Path.Combine(feDir, "Temp", "upload-" + _tag);
			Directory.CreateDirectory(Path.Combine(temp, "old"));
			var old = Path.Combine(temp, "old", "report.pdf");
			var fresh = Path.Combine(temp, "today.txt");
			File.WriteAllText(old, "old");
			File.WriteAllText(fresh, "new");
			// The old file's and its folder's times are set after the file is written, since
			// writing into the folder would move the folder's time to now; three hours is past the
			// one-hour limit.
			File.SetLastWriteTime(old, DateTime.Now.AddHours(-3));
			Directory.SetLastWriteTime(Path.Combine(temp, "old"), DateTime.Now.AddHours(-3));

			var log = _batch.RunJob("DeleteTempFiles");

			Assert.False(File.Exists(old), log);
			Assert.False(Directory.Exists(Path.Combine(temp, "old")));
			// The fresh file, written moments ago, is under an hour old and must remain.
			Assert.True(File.Exists(fresh));
		}

		[Fact]
		public void DailyWeeklySummaryReports_mails_each_subscriber_the_summary_of_their_projects()
		{
			Account account;
			// On Sundays the job sends the weekly report, on other days the daily one.
			var title = DateTime.Now.DayOfWeek == DayOfWeek.Sunday ? "Weekly Summary Report" : "Daily Summary Report";
			using (ThreadScopedLifestyle.BeginScope(_batch.Container))
			{
				account = _batch.NewAccount(_tag);
				// The alert's Title matches the report the job sends today, and IsEmail asks for
				// it by mail.
				_batch.Get<IAlertRepository>().Add(new Alert { AppCode = BatchFixture.AppCode, UserId = account.Person.Id,
					DeptId = account.Dept.Id, ProjectId = account.Project.Id, Title = title, EntityCode = "Bugs", IsEmail = true,
					UpdateUserId = account.Person.Id });
			}

			var log = _batch.RunJob("DailyWeeklySummaryReports");

			var mail = Assert.Single(_batch.MailsTo(account.Person.Email));
			Assert.Contains("Subject: ", mail);
			// Soft line breaks are removed before matching, in case the subject line was wrapped.
			Assert.Contains(" - " + title, mail.Replace("=\r\n", ""));
			Assert.Contains("Summary Report", mail);
		}

		[Fact]
		public void ProcessTestSchedules_creates_a_run_of_a_due_schedules_test_and_notes_one_without_linked_items()
		{
			TestSchedule linked, empty;
			Test test;
			// The job runs as the person with id 3 (TestSchedulesProcessor): on a new database that person is made first.
			for (var id = 0; id < 3; )
				using (ThreadScopedLifestyle.BeginScope(_batch.Container))
					id = _batch.NewAccount(_tag + "u" + id).Person.Id;
			// The account under test is made only after the loop, so its person is not one of the
			// first three.
			using (ThreadScopedLifestyle.BeginScope(_batch.Container))
			{
				var account = _batch.NewAccount(_tag);
				test = _batch.Get<ITestManager>().Add(new Test { ProjectId = account.Project.Id, Title = "Login works " + _tag, IsActive = true,
					StatusCode = "New", ExecutionType = "Manual", CreateUserId = account.Person.Id, UpdateUserId = account.Person.Id });
				var schedules = _batch.Get<ITestScheduleManager>();
				// Due: it runs every day at midnight and last ran yesterday.
				Func<string, TestSchedule> schedule = title => schedules.Add(new TestSchedule { ProjectId = account.Project.Id,
					Title = title + " " + _tag, DaysRun = "(All Days)", TimeRun = "00:00", IsActive = true, Agents = "",
					LastScheduleDate = DateTime.Today.AddDays(-1).AddHours(1), CreateUserId = account.Person.Id,
					OwnerUserId = account.Person.Id, UpdateUserId = account.Person.Id });
				// Both schedules are due; only the first gets a linked test below.
				linked = schedule("Nightly smoke");
				empty = schedule("Nightly nothing");
				_batch.Get<ILinkedItemManager>().Add(new LinkedItem { ProjectId = account.Project.Id, EntityCode = "TestSchedules",
					FKId = linked.Id, LinkedEntityCode = "Tests", LinkedFkId = test.Id, UpdateUserId = account.Person.Id });
			}

			var log = _batch.RunJob("ProcessTestSchedules");

			using (ThreadScopedLifestyle.BeginScope(_batch.Container))
			{
				// One run for the linked schedule, holding its one linked test.
				var runs = _batch.Get<ITestRunManager>().GetCollection(x => x.ScheduleId == linked.Id).ToList();
				Assert.True(runs.Count == 1, log);
				Assert.Equal(1, runs[0].NbrTests);
				var schedules = _batch.Get<ITestScheduleRepository>();
				// Both schedules get today as their last schedule date, including the one with
				// nothing to run.
				Assert.Equal(DateTime.Today, schedules.Get(linked.Id).LastScheduleDate?.Date);
				Assert.Equal(DateTime.Today, schedules.Get(empty.Id).LastScheduleDate?.Date);
				// The schedule with no linked items gets a note saying so instead of a run.
				Assert.Contains(_batch.Get<INotesRepository>().GetCollection(x => x.FKId == empty.Id && x.EntityCode == "TestSchedules"),
					x => x.Description.Contains("no linked items were found"));
			}
		}
	}
}
