/*
 * Checks the escalation job end to end with two active defects, one backdated three days. One rule
 * escalates defects left two days in "Active" by raising their priority and mailing the person; a
 * second rule's status contains a quote. After the run, only the old defect is changed and mailed,
 * and the log reports the quoted rule as having nothing to process. The test shares the "batch"
 * collection, so it never runs alongside the other batch tests.
 */
using System;
using System.Linq;
using SimpleInjector.Lifestyles;
using Xunit;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;

namespace Batch.Tests
{
	[Collection("batch")]
	public class EscalationRulesTests
	{
		private readonly BatchFixture _batch;
		/// <summary>
		/// A ten-character tag from a new Guid. It keeps this test's defects, rules and mail apart
		/// from other tests' data.
		/// </summary>
		private readonly string _tag = Guid.NewGuid().ToString("N").Substring(0, 10);

		public EscalationRulesTests(BatchFixture batch) { _batch = batch; }

		[Fact]
		public void EscalationRulesExecutor_changes_and_mails_the_defects_left_too_long_in_the_rules_status()
		{
			Account account;
			Defect stale, fresh;
			EscalationRule rule, broken;
			using (ThreadScopedLifestyle.BeginScope(_batch.Container))
			{
				account = _batch.NewAccount(_tag);
				var defects = _batch.Get<IDefectManager>();
				Func<string, Defect> defect = title => defects.Add(new Defect { ProjectId = account.Project.Id, Title = title + " " + _tag,
					StatusCode = "Active", PriorityCode = "3-Medium", OwnerUserId = account.Person.Id, UpdateUserId = account.Person.Id });
				stale = defect("Login fails");
				fresh = defect("Logout slow");
				// Three days back is past the rule's two days. The fresh defect, created now,
				// stays under that limit.
				_batch.SetDateCreated("Bugs", "BugId", stale.Id, DateTime.Now.AddDays(-3));
				var rules = _batch.Get<IEscalationRuleRepository>();
				Func<string, string, EscalationRule> add = (title, status) => rules.Add(new EscalationRule { ProjectId = account.Project.Id,
					EntityCode = "Bugs", Title = title, IsActive = true, ApplyOrder = 1, StatusCode = status, Duration = 2, DurationUnits = "Days",
					EmailSubject = "Escalated: {Title}", FromName = "Escalations", NotifyEmails = account.Person.Email,
					CreateUserId = account.Person.Id, UpdateUserId = account.Person.Id });
				rule = add("Active for two days " + _tag, "Active");
				// The change the rule applies to each matching defect: `PriorityCode` becomes
				// "1-Critical".
				_batch.Get<IEscalationRuleActionRepository>().Add(new EscalationRuleAction { RuleId = rule.Id, FieldName = "PriorityCode",
					Value = "1-Critical", UpdateUserId = account.Person.Id });
				// The harmless mistake: a status with a quote, which the query escapes, so the rule finds nothing.
				broken = add("Quoted " + _tag, "Act'ive");
			}

			var log = _batch.RunJob("EscalationRulesExecutor");

			var mails = _batch.MailsTo(account.Person.Email);
			Assert.True(mails.Length == 1, log);
			// `{Title}` in the rule's subject is replaced by the escalated defect's title.
			Assert.Contains("Subject: Escalated: Login fails " + _tag, mails[0]);
			// The link to the defect shows its id and title.
			Assert.Contains(">Defect " + stale.Id + " - Login fails " + _tag + "</a>", mails[0]);
			Assert.Contains("The rule with the ID " + broken.Id + " doesn't have any items to process.", log);
			using (ThreadScopedLifestyle.BeginScope(_batch.Container))
			{
				var defects = _batch.Get<IDefectRepository>();
				Assert.Equal("1-Critical", defects.Get(stale.Id).PriorityCode);
				// The fresh defect keeps its priority because it has not been two days in
				// "Active".
				Assert.Equal("3-Medium", defects.Get(fresh.Id).PriorityCode);
			}
		}
	}
}
