/*
 * Delivers one subject and body to a sequence of alert recipients.
 */
using System.Collections.Generic;
using ZALNETIA.Common.Domain.Security;

namespace ZALNETIA.Core.Contracts.Manager.BizLogic
{
    public interface IAlertSender
    {
        void SendAlert(IEnumerable<AlertRecipient> recipients, string subject , string body);
    }
}
