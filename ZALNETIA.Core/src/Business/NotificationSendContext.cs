namespace ZALNETIA.Core.Business
{
    using ZALNETIA.Core.Contracts.Business;
    using System;

    /// <summary>
    /// <see cref="INotificationSendContext"/> implementation.
    /// </summary>
    public class NotificationSendContext : INotificationSendContext
    {
        #region Private fields

        private Guid? _senderToken;
        private int _projectId;

        #endregion

        #region Implementation of INotificationSendContext

        /// <summary>
        /// Gets or sets value for current sequence of notifications.
        /// </summary>
        public Guid SenderToken
        {
            // Each read while the token is unset returns a new Guid, so readers do not share a
            // token until it has been set.
            get { return _senderToken == null ? Guid.NewGuid() : _senderToken.Value; }
            set
            {
                if (_senderToken == null)
                {
                    _senderToken = value;
                }
                else
                {
                    // A second set throws, which keeps one token for the whole context.
                    throw new NotSupportedException("SenderToken should be set only once per Context instance.");
                }
            }
        }

        /// <summary>
        /// Gets or sets Project identifier.
        /// </summary>
        public int ProjectId
        {
            get
            {
                return _projectId;
            }

            set
            {
                // Zero means not set; the first non-zero value wins, and later sets are ignored
                // without an error.
                if (_projectId == 0)
                {
                    _projectId = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets value indicates weather this request is sequential.
        /// </summary>
        public bool IsSequentialRequest { get; set; }

        #endregion
    }
}
