/*
 * Fires an alert through the injected generator when a test run's status code newly becomes
 * "Passed" or "Failed", by comparing the previous saved version with the new one.
 */
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager.BizLogic;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.TestRun.Post
{
    public class SendTestRunAlert : IBizPostRule<ZALNETIA.Common.Domain.TestRun>
    {
        private readonly ITestRunAlertGenerator _alertSender;

        public SendTestRunAlert(ITestRunAlertGenerator alertSender)
        {
            _alertSender = alertSender;
        }

        public void Process(ZALNETIA.Common.Domain.TestRun newEntity, ZALNETIA.Common.Domain.TestRun oldEntity)
        {
            // Creates and deletes, where one side is null, never alert. Only an update with both
            // versions is compared.
            if (newEntity == null) return;
            if (oldEntity == null) return;

            // A status that stays "Passed", such as Passed to Passed, sends nothing, so saving a
            // run again does not repeat the alert.
            if (oldEntity.StatusCode != "Passed" && newEntity.StatusCode == "Passed")
            {
                _alertSender.GenerateAlertOnPassed(newEntity);
                return;
            }

            if (oldEntity.StatusCode != "Failed" && newEntity.StatusCode == "Failed")
            {
                _alertSender.GenerateAlertOnFailed(newEntity);
            }
        }
    }
}
