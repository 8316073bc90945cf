/*
 * Plugs file attachments into the shared notification rule. The class only closes
 * SendNotificationRuleBase over FileAttachment and AttachmentsHistory and passes all six injected
 * services to the base constructor unchanged, so all of its behaviour comes from the base class.
 */
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.BizLogic;
using System.Linq.Expressions;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Common.Contracts;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.FileAttachment.Post
{
    public class SendNotificationForAttachment : SendNotificationRuleBase<ZALNETIA.Common.Domain.FileAttachment, AttachmentsHistory>
    {
        /// <summary>
        /// Adds no logic of its own. The history manager's type arguments must match the entity and
        /// history pair given to the base class, or the call to the base constructor will not
        /// compile.
        /// </summary>
        public SendNotificationForAttachment(INotificationSendContext notificationSendContext, INotificationSender notificationSender
            , IHistoryManager<AttachmentsHistory, ZALNETIA.Common.Domain.FileAttachment> historyManager
            , ICustomFieldValuesManager customFieldValuesManager
            , ICustomFiledValuesHistoryManager customFieldValuesHistoryManager
            , IFieldsParamsFactory fieldsParamsFactory) 
            : base(notificationSendContext, notificationSender, historyManager, customFieldValuesManager, customFieldValuesHistoryManager, fieldsParamsFactory)
        {
        }
    }
}
