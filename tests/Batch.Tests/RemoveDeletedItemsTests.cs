/*
 * Checks the RemoveDeletedItems batch job. Inside a thread scope of the fixture's container, the
 * test makes an account, gives the request context its roles, adds three defects, deletes two, and
 * moves the audit date of one of them back two months with SQL. It then runs the job and, in a
 * second scope, checks that only the back-dated deletion was purged, the other deletion is still
 * marked deleted, and the undeleted defect still loads.
 */
using System;
using SimpleInjector.Lifestyles;
using Xunit;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;

namespace Batch.Tests
{
	[Collection("batch")]
	public class RemoveDeletedItemsTests
	{
		private readonly BatchFixture _batch;
		/// <summary>
		/// The first 10 hex characters of a new GUID tag the account and the defect titles, so runs
		/// in the shared collection do not collide.
		/// </summary>
		private readonly string _tag = Guid.NewGuid().ToString("N").Substring(0, 10);

		public RemoveDeletedItemsTests(BatchFixture batch) { _batch = batch; }

		[Fact]
		public void RemoveDeletedItems_purges_the_defects_deleted_over_a_month_ago_and_keeps_the_rest()
		{
			Defect old, recent, kept;
			using (ThreadScopedLifestyle.BeginScope(_batch.Container))
			{
				var account = _batch.NewAccount(_tag);
				// The roles of the person in the project, as the programs set them after a login.
				var context = _batch.Get<ILorbevelRequestContext>();
				// The roles are set before any manager call below.
				context.Roles = _batch.Get<IMembershipManager>().GetRoles(account.Person.Id, account.Project.Id);
				var defects = _batch.Get<IDefectManager>();
				Func<string, Defect> defect = title => defects.Add(new Defect { ProjectId = account.Project.Id, Title = title + " " + _tag,
					StatusCode = "Active", OwnerUserId = account.Person.Id, UpdateUserId = account.Person.Id });
				old = defect("Old crash");
				recent = defect("New crash");
				kept = defect("Open crash");
				defects.Remove(old.Id);
				defects.Remove(recent.Id);
				// The harmless mistake: an id that is no defect; the manager refuses it and nothing moves.
				Assert.ThrowsAny<Exception>(() => defects.Remove(-1));
				using (var db = _batch.Get<IConnectionProvider>().GetWriteConnection())
				using (var command = db.CreateCommand())
				{
					// Only the Bugs audit rows of old are moved back, so old falls past the
					// one-month age named by the test while recent keeps today's date.
					command.CommandText = "UPDATE dbo.Audits SET DateCreated = DateCreated - interval '2 months' WHERE EntityCode = 'Bugs' AND FKId = " + old.Id;
					command.ExecuteNonQuery();
				}
				// Checked before the job runs, so false for old afterwards means purged, not never
				// deleted.
				Assert.True(defects.IsDeleted(old.Id) && defects.IsDeleted(recent.Id));
			}

			var log = _batch.RunJob("RemoveDeletedItems");

			using (ThreadScopedLifestyle.BeginScope(_batch.Container))
			{
				var defects = _batch.Get<IDefectRepository>();
				// The job's log is the failure message, so a failed run shows its own output.
				Assert.False(_batch.Get<IDefectManager>().IsDeleted(old.Id), log);
				Assert.True(_batch.Get<IDefectManager>().IsDeleted(recent.Id));
				Assert.NotNull(defects.Get(kept.Id));
			}
		}
	}
}
