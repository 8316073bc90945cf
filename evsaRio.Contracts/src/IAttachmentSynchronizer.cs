/*
 * Moves file attachments between QAC and a Jira issue. The copy into Jira uses a QAC attachment id
 * and an author email and returns the Jira Attachment. The import and update calls take a Jira
 * attachment id and a QAC FileAttachment, and each returns a FileAttachment.
 */
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Connector;
using evsaRio.Models.Jira;

namespace evsaRio.Contracts
{
    public interface IAttachmentSynchronizer
    {
        Attachment CopyFromQACToJira(Connect connect, string jiraIssueKey, string authorEmail, string fileName, int qacFileAttachmentId);
        FileAttachment ImportQACAttachmentFromJira(Connect connect, string jiraIssueKey, string jiraAttachmentId, FileAttachment qacFileAttachment);
        FileAttachment UpdateQACAttachmentFromJira(Connect connect, string jiraIssueKey, string jiraAttachmentId, FileAttachment qacFileAttachment);
    }
}
