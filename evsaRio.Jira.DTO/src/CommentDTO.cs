using ServiceStack;
using System;
using ServiceStack.DataAnnotations;
using ServiceStack.ServiceInterface;
using qac = TorbeTo.Common.Settings;

namespace evsaRio.Jira.DTO
{
    /// <summary>
    /// Comment on an issue, identified by IssueKey rather than the numeric issue Id.
    /// </summary>
    public class CommentDTO : PluginDTOBase
    {
        public int Id { get; set; }
        public string IssueKey { get; set; }
        public string AuthorEmail { get; set; }
        public string AuthorFullName { get; set; }
        public string Body { get; set; }
        /// <summary>
        /// DateTimeOffset keeps the original offset, so Created and Updated compare correctly
        /// across time zones.
        /// </summary>
        public DateTimeOffset Created { get; set; } // For the u.i. only we need to be able to see the timestamp of the creation of the comment.
        public string UpdateAuthorEmail { get; set; }
        public string UpdateAuthorFullName { get; set; }
        public DateTimeOffset Updated { get; set; }

        public CommentDTO() { }
    }
}
