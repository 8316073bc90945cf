using System;

namespace welnoVo.Webhooks.DTO.Models
{
    /* Atlassian-provided underlying time tracing mechanism */
    public class WorkLog
    {
        #region Properties

        /// <summary>
        /// Comment and author fields may be absent in a payload, so expect null.
        /// </summary>
        public Uri self { get; set; } /* url */
        public User author { get; set; }
        public User updateAuthor { get; set; }
        public string comment { get; set; }

        /* date time */
        /* 2014-06-12T14:41:35.155+1000 */
        public DateTime? created { get; set; }

        /* date time */
        public DateTime? updated { get; set; }

        /* date time */
        public DateTime? started { get; set; }

        /* string in "nW nD nH nM" formatted */
        public string timeSpent { get; set; }

        /// <summary>
        /// Prefer this numeric value for arithmetic over parsing the timeSpent text.
        /// </summary>
        public int? timeSpentSeconds { get; set; }

        /// <summary>
        /// Ids are kept as strings, as the payload sends them.
        /// </summary>
        public string id { get; set; }

        public string issueId { get; set; }

        public Visibility visibility { get; set; }
        #endregion
    }
}
