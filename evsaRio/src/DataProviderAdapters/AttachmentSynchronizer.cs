/*
 * Moves attachment files in both directions between the QAC attachment store and a Jira issue. The
 * QAC store is reached through the injected attachment manager. The Jira side is reached through a
 * provider that the factory builds from the given Connect on each call. Uploading reads the stored
 * file by id, buffers it in memory and sends it with a MIME type taken from the file name. Both
 * import paths parse the Jira attachment id, set the file format code from the file name, download
 * the file stream, and then either add or update the QAC record.
 */
using evsaRio.Contracts;
using ZALNETIA.Common;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;
using evsaRio.Jira.Contracts;
using System;
using System.IO;
using System.Web;
using ZALNETIA.Common.Domain.Connector;
using evsaRio.Models.Jira;

namespace evsaRio.DataProviderAdapters
{
    public class AttachmentSynchronizer : IAttachmentSynchronizer
    {
        private readonly IAttachmentManager _qacAttachmentManager;
        private readonly IJiraDataProviderFactory _jiraDataProviderFactory;
        
        public AttachmentSynchronizer(IAttachmentManager qacAttachmentManager,
            IJiraDataProviderFactory jiraDataProviderFactory)
        {
            _qacAttachmentManager = qacAttachmentManager;
            _jiraDataProviderFactory = jiraDataProviderFactory;
        }

        /// <summary>
        /// MimeMapping works from the extension alone, so "shot.png" gives "image/png" and isImage
        /// is true; the file's bytes are never inspected.
        /// </summary>
        public Attachment CopyFromQACToJira(Connect connect, string jiraIssueKey, string authorEmail, string fileName, int qacFileAttachmentId)
        {
            var mimeType = MimeMapping.GetMimeMapping(fileName);
            var isImage = mimeType.StartsWith("image/");

            using (var qacAttachment = _qacAttachmentManager.GetFile(qacFileAttachmentId))
            {
                using (var jiraAttachment = new MemoryStream())
                {
                    qacAttachment.CopyTo(jiraAttachment);

                    // Rewinding after the copy is required; otherwise the provider would start
                    // reading at the end of the buffer and send an empty file.
                    jiraAttachment.Position = 0;

                    return _jiraDataProviderFactory.CreateProvider(connect).AddAttachment(jiraIssueKey, fileName, mimeType, authorEmail, isImage, jiraAttachment);
                }
            }
        }

        public FileAttachment ImportQACAttachmentFromJira(Connect connect, string jiraIssueKey, string jiraAttachmentId, FileAttachment qacFileAttachment)
        {
            int jiraAttachmentIdInt;
            if (!int.TryParse(jiraAttachmentId, out jiraAttachmentIdInt))
            {
                throw new Exception($"Cannot convert '{jiraAttachmentId}' to Jira attachment Id");
            }

            // This changes the caller's FileAttachment object directly, so the caller keeps the
            // derived format code even if the download or Add throws afterwards.
            qacFileAttachment.FileFormatCode = qacFileAttachment.FileName.GetQACFileTypeByFileExtension();

            using (var memoryStream = _jiraDataProviderFactory.CreateProvider(connect).GetAttachmentFile(jiraIssueKey, jiraAttachmentIdInt))
            {
                return _qacAttachmentManager.Add(qacFileAttachment, memoryStream, false);
            }
        }

        public FileAttachment UpdateQACAttachmentFromJira(Connect connect, string jiraIssueKey, string jiraAttachmentId, FileAttachment qacFileAttachment)
        {
            int jiraAttachmentIdInt;
            if (!int.TryParse(jiraAttachmentId, out jiraAttachmentIdInt))
            {
                throw new Exception($"Cannot convert '{jiraAttachmentId}' to Jira attachment Id");
            }

            qacFileAttachment.FileFormatCode = qacFileAttachment.FileName.GetQACFileTypeByFileExtension();

            using (var memoryStream = _jiraDataProviderFactory.CreateProvider(connect).GetAttachmentFile(jiraIssueKey, jiraAttachmentIdInt))
            {
                return _qacAttachmentManager.Update(qacFileAttachment, memoryStream);
            }
        }

    }
}
