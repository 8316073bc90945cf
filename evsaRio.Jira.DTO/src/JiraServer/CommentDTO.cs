/*
 * A comment record built on PluginDTOBase. It keeps the author and the last updater apart, each by
 * email and full name, with Created marking authorship and Updated marking the last edit.
 */
namespace evsaRio.Jira.DTO.JiraServer
{
    using System;
    using evsaRio.Jira.DTO.CloudAddOn;
    using evsaRio.Jira.DTO.JiraRest.Requests;

    public class CommentDTO : PluginDTOBase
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
