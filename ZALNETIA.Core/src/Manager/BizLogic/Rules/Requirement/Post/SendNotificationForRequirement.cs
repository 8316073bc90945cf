/*
 * Ties the shared notification base class to requirements by closing its generic parameters over
 * Requirement and RequirementsHistory and passing the injected services straight through.
 */
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.Requirement.Post
{
    /// <summary>
    /// Post-save notification rule for requirements, using the requirement history type; all
    /// behaviour comes from the base class.
    /// </summary>
    public class SendNotificationForRequirement : SendNotificationRuleBase<ZALNETIA.Common.Domain.Requirement, RequirementsHistory>
    {
        /// <summary>
        /// The six services reach the base constructor in the same order; the history manager's
        /// type arguments must match the base class's pair, Requirement with RequirementsHistory,
        /// or the base call will not compile.
        /// </summary>
        public SendNotificationForRequirement(INotificationSendContext notificationSendContext, INotificationSender notificationSender, IHistoryManager<RequirementsHistory, ZALNETIA.Common.Domain.Requirement> historyManager, ICustomFieldValuesManager customFieldValuesManager, ICustomFiledValuesHistoryManager customFieldValuesHistoryManager, IFieldsParamsFactory fieldsParamsFactory)
            : base(notificationSendContext, notificationSender, historyManager, customFieldValuesManager, customFieldValuesHistoryManager, fieldsParamsFactory)
        {
        }
    }
}
