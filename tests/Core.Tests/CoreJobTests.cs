/*
 * Builds the batch jobs' dependency container once per test class and runs every test inside a
 * thread scope, resolving managers and repositories from it. SessionInNewDept fills the request
 * context with a user and a newly added department before any other call, so each test's rows sit
 * in a department of their own and carry names made unique by a per-test tag. Assertions rely on
 * the managers resolved later in the same scope seeing that context, for example the update user
 * stamped on a project.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SimpleInjector;
using SimpleInjector.Lifestyles;
using Xunit;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;

namespace Core.Tests
{
	/// <summary>The container the batch jobs build (Bootstrapper.JobBootstrapper.Init), on the database that .ci/run loads
	/// (connection string in the SQL Server form the jobs are given).</summary>
	public sealed class JobContainer : IDisposable
	{
		public readonly Container Container = new Container();

		public JobContainer()
		{
			// Verify builds every registration up front, so a broken registration fails the
			// fixture rather than one test.
			Bootstrapper.JobBootstrapper.Init(Container, "QAC", "Data Source=127.0.0.1;Initial Catalog=backend;User ID=backend;Password=backend");
			Container.Verify();
		}

		public void Dispose() { Container.Dispose(); }
	}

	public class CoreJobTests : IClassFixture<JobContainer>
	{
		private readonly Container _container;
		/// <summary>
		/// xUnit makes a new class instance for each test, so each test gets its own ten-character
		/// tag and names that don't collide on the shared database.
		/// </summary>
		private readonly string _tag = Guid.NewGuid().ToString("N").Substring(0, 10);

		public CoreJobTests(JobContainer fixture) { _container = fixture.Container; }

		private T Get<T>() where T : class { return _container.GetInstance<T>(); }

		/// <summary>A session user in a new department, as the request context stands after a login.</summary>
		private ILorbevelRequestContext SessionInNewDept(int userId)
		{
			var context = Get<ILorbevelRequestContext>();
			context.UserId = userId;
			// Added with CompanyId 1 and the session user as updater; the department's id becomes
			// the scope for everything the test adds afterwards.
			var dept = Get<IDeptManager>().Add(new Dept { DeptName = "Dept " + _tag, CompanyId = 1, UpdateUserId = userId });
			Assert.NotNull(dept);
			context.DeptId = dept.Id;
			return context;
		}

		[Fact]
		public void Project_is_added_with_its_choice_lists_and_listed_by_ids_and_name_prefix()
		{
			// The context filled below and the managers resolved afterwards belong to this one
			// scope.
			using (ThreadScopedLifestyle.BeginScope(_container))
			{
				// The system user (0), as the batch jobs run: a person's session sees only its AllowedProjects.
				var context = SessionInNewDept(0);
				context.EntityCode = ZALNETIA.Common.Constants.EntityCode.Project;
				var projects = Get<IProjectManager>();
				var first = projects.Add(new Project { ProjName = "Alpha " + _tag, DeptId = context.DeptId, IsActive = true });
				var second = projects.Add(new Project { ProjName = "alpine " + _tag, DeptId = context.DeptId, IsActive = true });
				// Added inactive but read back active below; it stays out of the prefix listing by
				// its name, not its flag.
				var other = projects.Add(new Project { ProjName = "Beta " + _tag, DeptId = context.DeptId, IsActive = false });

				// SetUpdateUserId stamped the session user; the flags went through 'Y'/'N' and back, and a new project is active.
				Assert.Equal(context.UserId, first.UpdateUserId);
				Assert.True(first.IsActive);
				Assert.True(projects.Get(other.Id).IsActive);
				Assert.Equal("Alpha " + _tag, projects.Get(first.Id).ProjName);

				// ProjectManager.Add seeds the new project's choice lists.
				var bugStatuses = Get<IValidationManager>().GetCollection(x => x.ProjectId == first.Id && x.ValidationType == "BugStatus")
					.Select(x => x.Code).OrderBy(x => x).ToArray();
				// Sorted, so the order in which the lists are seeded does not matter.
				Assert.Equal(new[] { "Active", "Closed", "Committee", "New", "Resolved" }, bugStatuses);

				// Contains -> IN, StartsWith -> LIKE (no case, as on SQL Server), bool -> 'Y'.
				var ids = new List<int> { first.Id, second.Id, other.Id };
				// "Alpha …" and "alpine …" both match "alp" without regard to case and are active;
				// "Beta …" fails the prefix, leaving the first two ids.
				var listed = projects.GetCollection(x => ids.Contains(x.Id) && x.ProjName.StartsWith("alp") && x.IsActive)
					.Select(x => x.Id).OrderBy(x => x).ToArray();
				Assert.Equal(new[] { first.Id, second.Id }, listed);
				// The department is new, so exactly the three projects added here are in it.
				Assert.Equal(3, projects.Count(x => x.DeptId == context.DeptId));
			}
		}

		[Fact]
		public void Edition_user_limit_is_the_departments_own_preference_and_a_new_value_replaces_the_old()
		{
			using (ThreadScopedLifestyle.BeginScope(_container))
			{
				var context = SessionInNewDept(4243);
				var preferences = Get<IPreferenceManager>();
				// A new department has no preference row yet, which reads as 0.
				Assert.Equal(0, preferences.GetEditionMaxUsersCount(context.DeptId));

				// The limit belongs to the department alone: project and user are 0.
				Func<string, Preference> limit = value => new Preference { AppCode = "QAC", Code = "Edition-MaxUsersCount", Value = value,
					DeptId = context.DeptId, ProjectId = 0, UserId = 0, UpdateUserId = context.UserId };
				preferences.Add(limit("5"));
				Assert.Equal(5, preferences.GetEditionMaxUsersCount(context.DeptId));
				// A department id 100000 higher has no such preference, so it reads as 0.
				Assert.Equal(0, preferences.GetEditionMaxUsersCount(context.DeptId + 100000));

				preferences.Add(limit("2"));
				Assert.Equal(2, preferences.GetEditionMaxUsersCount(context.DeptId));
				// A value that is not a number reads as 0 instead of throwing.
				preferences.Add(limit("two"));
				Assert.Equal(0, preferences.GetEditionMaxUsersCount(context.DeptId));
			}
		}

		[Fact]
		public void Login_opens_a_session_that_logout_closes_and_an_unknown_user_is_refused()
		{
			using (ThreadScopedLifestyle.BeginScope(_container))
			{
				// Random.Next(99999) gives 0 to 99998, so the id lies between 900000 and 999998.
				var userId = 900000 + new Random().Next(99999);
				var context = SessionInNewDept(userId);
				var logins = Get<IPersonLoginManager>();
				var session = "s-" + _tag;

				logins.SpAddPersonLogin(userId, context.DeptId, "127.0.0.1", 0, session, 20, false);
				// Counted per department, and the department is new, so this login is the only
				// one.
				Assert.Equal(1, logins.GetCountOfLoggedInUsers(context.DeptId));
				Assert.Contains(logins.GetPersonLastLoginByDepts(userId), x => x.DeptId == context.DeptId);

				logins.SpLogoutPersonLogin(userId, context.DeptId, "127.0.0.1", "test");
				Assert.Equal(0, logins.GetCountOfLoggedInUsers(context.DeptId));

				// dbo.sp_LogIn refuses a user that does not exist.
				Assert.ThrowsAny<Exception>(() => logins.SpLogIn(-userId));
			}
		}
		[Fact]
		public void Host_moved_into_a_department_with_a_host_of_its_name_is_refused()
		{
			using (ThreadScopedLifestyle.BeginScope(_container))
			{
				var context = SessionInNewDept(0);
				var hosts = Get<ZALNETIA.Core.Contracts.Repository.ITestHostRepository>();
				Func<int, TestHost> host = dept => new TestHost { DeptId = dept, HostName = "host-" + _tag, Agents = new[] { "NUnit" }, OS = "Linux",
					IsActive = true, DateUpdated = DateTime.Now };
				hosts.Add(host(context.DeptId));
				// The second host has the same name but sits in another, new department, so adding
				// it is allowed.
				var old = hosts.Add(host(Get<IDeptManager>().Add(new Dept { DeptName = "Other " + _tag, CompanyId = 1 }).Id));
				var moved = host(context.DeptId);
				// Taking old's id makes moved the same host with only its department changed, to
				// the one that already holds that name.
				moved.Id = old.Id;
				Assert.Contains("already exists", Assert.ThrowsAny<Exception>(
					() => new ZALNETIA.Core.Manager.Validation.Rules.TestHost.CheckHostName(hosts).Check(moved, old)).Message);
			}
		}

		[Fact]
		public void Database_clock_is_read_through_the_codes_own_tsql()
		{
			using (ThreadScopedLifestyle.BeginScope(_container))
			{
				// SysInfoRepository sends "SELECT getdate();" and "SELECT DateDiff(n,getutcdate(),getdate())" as written.
				var sysInfo = Get<ZALNETIA.Core.Contracts.Repository.ISysInfoRepository>();
				// A two-minute window on either side allows for clock drift between the test
				// machine and the database server.
				Assert.InRange(sysInfo.GetDbDateTime(), DateTime.Now.AddMinutes(-2), DateTime.Now.AddMinutes(2));
				// Compared in hours to two decimal places; this holds only when the database
				// server and the test machine are in the same time zone.
				Assert.Equal(TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now).TotalHours, sysInfo.GetDbDateTimeOffset(), 2);
			}
		}
	}
}
