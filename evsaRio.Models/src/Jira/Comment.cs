/*
 * Holds one comment on an issue in the program's model. The author and the last editor are each
 * kept as an e-mail and a full name, and both times are DateTimeOffset values, so their offsets
 * are kept.
 */
using System;

namespace evsaRio.Models.Jira
{
    /// <summary>
    /// Comment on an issue.
    /// </summary>
    public class Comment
    {
        public int Id { get; set; }
        public string IssueKey { get; set; }
        public string AuthorEmail { get; set; }
        public string AuthorFullName { get; set; }
        public string Body { get; set; }
        public DateTimeOffset Created { get; set; }
        public string UpdateAuthorEmail { get; set; }
        public string UpdateAuthorFullName { get; set; }
        public DateTimeOffset Updated { get; set; }
    }
}
