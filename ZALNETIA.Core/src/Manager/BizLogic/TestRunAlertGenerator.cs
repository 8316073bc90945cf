namespace ZALNETIA.Core.Manager.BizLogic
{
    using System.Linq;
    using Common.Constants;
    using Common.Domain;
    using Contracts.Manager.BizLogic;
    using System.Collections.Generic;

    /// <summary>
    /// Test run alert generator implementation
    /// </summary>
    public class TestRunAlertGenerator : ITestRunAlertGenerator
    {
        /// <summary>
        /// Alert recipient provider object.
        /// </summary>
        private readonly IAlertRecipientProvider _alertRecipientProvider;

        /// <summary>
        /// Alert subject generator object.
        /// </summary>
        private readonly IAlertSubjectGenerator _alertSubjectGenerator;

        /// <summary>
        /// Alert body generator object.
        /// </summary>
        private readonly IAlertBodyGenerator _alertBodyGenerator;

        /// <summary>
        /// Alert sender object.
        /// </summary>
        private readonly IAlertSender _alertSender;

        /// <summary>
        /// Initializes a new instance of the <see cref="TestRunAlertGenerator"/> class.
        /// </summary>
        /// <param name="alertRecipientProvider">Alert recipient provider instance</param>
        /// <param name="alertSubjectGenerator">Alert subject generator instance</param>
        /// <param name="alertBodyGenerator">Alert body generator instance</param>
        /// <param name="alertSender">Alert sender instance</param>
        public TestRunAlertGenerator(
            IAlertRecipientProvider alertRecipientProvider,
            IAlertSubjectGenerator alertSubjectGenerator,
            IAlertBodyGenerator alertBodyGenerator,
            IAlertSender alertSender)
        {
            this._alertBodyGenerator = alertBodyGenerator;
            this._alertRecipientProvider = alertRecipientProvider;
            this._alertSubjectGenerator = alertSubjectGenerator;
            this._alertSender = alertSender;
        }

        /// <summary>
        /// Generate and send alerts on failed.
        /// </summary>
        /// <param name="newEntity">Test run entity</param>
        public void GenerateAlertOnFailed(TestRun newEntity)
        {
            this.GenerateAlert(AlertRule.OnTestRunBecomesFailed, newEntity);
        }

        /// <summary>
        /// Generate and send alerts on passed.
        /// </summary>
        /// <param name="newEntity">Test run entity</param>
        public void GenerateAlertOnPassed(TestRun newEntity)
        {
            this.GenerateAlert(AlertRule.OnTestRunBecomesPassed, newEntity);
        }

        /// <summary>
        /// Generate and send alerts for the given rule.
        /// </summary>
        /// <param name="rule">Alert rule</param>
        /// <param name="newEntity">Test run entity</param>
        private void GenerateAlert(AlertRule rule, TestRun newEntity)
        {
            // Get alerts
            var alerts = this.GetAlerts(rule, newEntity.Id);

            // Process
            if (alerts.Count > 0)
            {
                // Alerts go out only when at least one recipient list was found; an empty result
                // sends nothing and skips body generation.
                SendAlerts(alerts, newEntity);
            }
        }

        /// <summary>
        /// Get alerts pairs.
        /// </summary>
        /// <param name="rule">Alert rule</param>
        /// <param name="testRunId">Test run ID</param>
        /// <returns>List of (to recipient, subject) pairs</returns>
        private List<System.Tuple<IList<AlertRecipient>, string>> GetAlerts(AlertRule rule, int testRunId)
        {
            // List of (to, subject) pairs
            var result = new List<System.Tuple<IList<AlertRecipient>, string>>();

            // The rule's recipients are looked up with 0 as the second argument, not the test run
            // ID, so the lookup does not depend on which run changed.
            var testRunRecipients = this._alertRecipientProvider.GetTestRunRecipients(rule, 0);
            // No subject is generated when the rule has no recipients, so a rule with no
            // subscribers costs only the recipient lookup.
            if (testRunRecipients.Any())
            {
                var subject = this._alertSubjectGenerator.GetTestRunSubject(testRunId);
                // Each pair holds the full recipient list for one rule and the subject shared by
                // every message built from it.
                result.Add(new System.Tuple<IList<AlertRecipient>, string>(testRunRecipients, subject));
            }

            return result;
        }

        /// <summary>
        /// Send alerts.
        /// </summary>
        /// <param name="alerts">List of (to, subject) pairs</param>
        /// <param name="entity">Test Run entity</param>
        /// <param name="isDeleted">Optional. True if the entity is being deleted; otherwise default value False</param>
        private void SendAlerts(
            List<System.Tuple<IList<AlertRecipient>, string>> alerts,
            TestRun entity,
            bool isDeleted = false)
        {
            foreach (var alert in alerts)
            {
                // Recipients are grouped by UserId so each user gets exactly one message per
                // alert, even when several recipient rows share that user.
                foreach (var group in alert.Item1.GroupBy(x => x.UserId))
                {
                    // The body is built per user because it takes the user key; the trailing true
                    // is passed to every call made from this class.
                    var body = this._alertBodyGenerator.GetBody(entity, group.Key, isDeleted, true);
                    // The whole group is handed to the sender, so all recipient rows of one user
                    // receive the same subject and body.
                    this._alertSender.SendAlert(group, alert.Item2, body);
                }
            }
        }
    }
}
