/*
 * Registers a post-save rule for test configurations that holds no state and needs no services.
 */
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.TestConfiguration.Post
{
    /// <summary>
    /// Post-save rule for test configurations; Process currently does nothing.
    /// </summary>
    public class SendNotificationForTestConfiguration :

        IBizPostRule<ZALNETIA.Common.Domain.TestConfiguration>
    {
        /// <summary>
        /// No dependencies are taken, so the rule can be built without a request context.
        /// </summary>
        public SendNotificationForTestConfiguration()
        {
        }

        /// <summary>
        /// Both arguments are ignored, so any save or delete passes through with no effect.
        /// </summary>
        public void Process(ZALNETIA.Common.Domain.TestConfiguration newEntity, ZALNETIA.Common.Domain.TestConfiguration oldEntity)
        {
        }
    }
}
