/*
 * Contract for a Jira data source covering issues with their attachments, comments and links, plus
 * users, projects, statuses, issue types, fields and the plugin version. Issues are addressed by
 * string key, while attachments, comments and links use int ids, and comment calls also need the
 * issue key. Issue writes pass fields as untyped name-to-value dictionaries. The Integration and
 * Connect properties carry the context a provider works in, and the factory builds a provider from
 * either one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using evsaRio.Models.Jira;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Connector;
using Project = evsaRio.Models.Jira.Project;
using Status = evsaRio.Models.Jira.Status;
using User = evsaRio.Models.Jira.User;

namespace evsaRio.Jira.Contracts
{
    public interface IJiraDataProvider
    {
        /// <summary>
        /// Nullable, so callers may pass no cutoff time.
        /// </summary>
        IEnumerable<Issue> GetIssues(DateTimeOffset? updatedAfter);
        Issue GetIssue(string issueKey);
        Issue UpdateIssue(string issueKey, Dictionary<string, object> changedFields);
        Issue DeleteIssue(string issueKey);
        Issue AddIssue(Dictionary<string, object> addFields);
        IEnumerable<Attachment> GetAttachments(string issueKey);
        Attachment GetAttachment(int attachmentId);
        Stream GetAttachmentFile(string issueKey, int attachmentId);
        Attachment DeleteAttachment(int attachmentId);

        Attachment AddAttachment(string issueKey, string fileName, string mimeType, string authorEmail, bool thumbnailable,
            Stream fileDataStream);
        IEnumerable<Comment> GetComments(string issueKey);
        Comment GetComment(string issueKey, int commentId);
        Comment AddComment(string issueKey, string authorEmail, string commentBody);
        /// <summary>
        /// Editor and new body both default to null, so either may be left out of a call.
        /// </summary>
        Comment UpdateComment(string issueKey, int commentId, string editorEmail = null, string newCommentBody = null);
        Comment DeleteComment(string issueKey, int commentId);
        IEnumerable<Link> GetLinks(string issueKey);
        Link GetLink(int linkId);
        Link AddLink(string issueKey, string title, string url, string iconUrl = null);
        Link UpdateLink(int linkId, string title, string url, string iconUrl = null);
        Link DeleteLink(int linkId);
        User GetUserByEmail(string email);
        IEnumerable<User> GetUsers();
        IEnumerable<User> GetUsersByProject(string projectKey);
        /// <summary>
        /// Defaults to true when the argument is omitted.
        /// </summary>
        IEnumerable<Project> GetProjects(bool getFullData = true);
        Project GetProject(string projectKey);
        IEnumerable<Status> GetStatuses(string projectKey, string issueTypeId);
        IEnumerable<IssueType> GetIssueTypes(string projectKey);
        IssueType GetIssueType(int issueTypeId);
        IEnumerable<IssueField> GetIssueFields(string projectKey, string issueTypeId);
        PluginVersion GetPluginVersion();                
        Integration Integration { get; set; }
        Connect Connect { get; set; }
        /// <summary>
        /// Takes string-to-string changed fields with an event type and returns a dictionary of the
        /// same shape.
        /// </summary>
        Dictionary<string, string> PrepareChangedFields(Dictionary<string, string> changedFields, string eventType);
        bool CheckConnection();        
    }

    /// <summary>
    /// Two overloads build a provider from a Connect or from an Integration, matching the two
    /// context properties.
    /// </summary>
    public interface IJiraDataProviderFactory
    {
        IJiraDataProvider CreateProvider(Connect connect);
        IJiraDataProvider CreateProvider(Integration instance);
    }
}
