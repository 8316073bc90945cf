using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Manager.BizLogic.Rules.Common.Post;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.Filter.Post
{
    /// <summary>
    /// Sends the add, update or delete notification of a saved filter, as for other entities
    /// without history.
    /// </summary>
    public class SendNotificationForFilter : SendNotificationNoHistory<ZALNETIA.Common.Domain.Filter>
    {
        public SendNotificationForFilter(INotificationSendContext notificationSendContext, INotificationSender notificationSender)
            : base(notificationSendContext, notificationSender)
        {
        }
    }
}
