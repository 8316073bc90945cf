/*
 * Binds the generic notification post rule to defects, with BugsHistory as the history record
 * type, and adds no members of its own. The constructor hands every collaborator straight to
 * SendNotificationRuleBase, so all behaviour comes from that base class.
 */
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager.BizLogic;
using ZALNETIA.Core.Contracts.Manager;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.Defect.Post
{
    /// <summary>
    /// Defect notifications use the shared base behaviour with BugsHistory as the history type.
    /// </summary>
    public class SendNotificationForDefect : SendNotificationRuleBase<ZALNETIA.Common.Domain.Defect, BugsHistory>
    {
        /// <summary>
        /// The history manager must be typed for BugsHistory and Defect to match the base class's
        /// type arguments, and all six dependencies are forwarded unchanged.
        /// </summary>
        public SendNotificationForDefect(INotificationSendContext notificationSendContext, INotificationSender notificationSender, IHistoryManager<BugsHistory, ZALNETIA.Common.Domain.Defect> historyManager, ICustomFieldValuesManager customFieldValuesManager, ICustomFiledValuesHistoryManager customFieldValuesHistoryManager, IFieldsParamsFactory fieldsParamsFactory) : base(notificationSendContext, notificationSender, historyManager, customFieldValuesManager, customFieldValuesHistoryManager, fieldsParamsFactory)
        {
        }
    }
}
