using System;

namespace welnoVo.Webhooks.DTO.Models
{
    /* Jira user as embedded in webhook payloads (author, updateAuthor) */
    public class User
    {
        #region Properties

        public Uri self { get; set; } /* url */

        /// <summary>
        /// Cloud identifies users by accountId; name and key are empty there.
        /// </summary>
        public string accountId { get; set; }
        public string name { get; set; }
        public string key { get; set; }
        public string emailAddress { get; set; }
        public string displayName { get; set; }
        public bool active { get; set; }
        #endregion
    }
}
