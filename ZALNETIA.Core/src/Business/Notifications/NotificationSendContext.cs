/*
 * Carries per-send notification settings: a sender token that can be assigned only once, a project
 * id and a sequential-request flag.
 */
using System;
using ZALNETIA.Core.Contracts.Business;

namespace ZALNETIA.Core.Business.Notifications
{
    public class NotificationSendContext : INotificationSendContext
    {
        private Guid? _senderToken;

        private int _projectId;

        public Guid SenderToken
        {
            // Nothing is stored on read, so until the setter runs each get returns a new Guid.
            get => _senderToken ?? Guid.NewGuid();
            set
            {
                // Any second assignment throws, even with the same value.
                if (_senderToken == null)
                    _senderToken = value;
                else
                    throw new NotSupportedException("SenderToken should be set only once per Context instance.");
            }
        }


        public int ProjectId
        {
            get => _projectId;
            set => _projectId = value;
        }

        public bool IsSequentialRequest { get; set; }
    }
}
