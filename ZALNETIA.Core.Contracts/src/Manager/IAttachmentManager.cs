using System;
using System.Collections.Generic;
using System.IO;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// Attachments carry revisions, and isNewRevision controls whether Add creates one.
    /// </summary>
    public interface IAttachmentManager : IManagerContract<FileAttachment, int>, IDeletedItemsContract<FileAttachment, int>, ITempAttachmentManager
    {

        /// <summary>
        /// Add new attachment
        /// </summary>
        /// <param name="attachments">attachment</param>
        /// <param name="fileStream">Stream</param>
        /// <param name="isNewRevision">new revision value</param>
        /// <returns>file</returns>
        FileAttachment Add(FileAttachment attachments, Stream fileStream, bool isNewRevision);

        /// <summary>
        /// Update the attachment
        /// </summary>
        /// <param name="attachment">The attachment</param>
        /// <param name="fileStream">The file stream</param>
        /// <returns>Uploaded attachment</returns>
        FileAttachment Update(FileAttachment attachment,Stream fileStream);


        /// <summary>
        /// Get attachment
        /// </summary>
        /// <param name="fileName">file name</param>
        /// <param name="entityCode">type of entity</param>
        /// <param name="fkid">entity fk</param>
        /// <returns>file attachment</returns>
        FileAttachment Get(string fileName, string entityCode, int fkid);



        /// <summary>
        /// Get attachment stream
        /// </summary>
        /// <param name="attachmentId">attachment id </param>
        /// <returns>stream</returns>
        Stream GetFile(int attachmentId);

        /// <summary>
        /// Get attachment stream
        /// </summary>
        /// <param name="fileName">file Name</param>
        /// <param name="entityCode">entity Code</param>
        /// <param name="fkid">fk id</param>
        /// <returns>string</returns>
        Stream GetFile(string fileName, string entityCode, int fkid);

        /// <summary>
        /// Gets the file from file attachment
        /// </summary>
        /// <param name="attachment">The file attachment</param>
        /// <returns>stream</returns>
        Stream GetFile(FileAttachment attachment);

        /// <summary>
        /// Gets the file and do action.
        /// </summary>
        /// <param name="attachmentId">The attachment identifier.</param>
        /// <param name="action">The action.</param>
        void GetFileAndDoAction(int attachmentId, Action<Stream> action);



        /// <summary>
        /// Determines whether this instance can create some kind of temp link
        /// to file to improve export performance [HPQC Manager-2731].
        /// </summary>
        bool CanCreateLink(int attachmentId);

        /// <summary>
        /// Creates the link.
        /// </summary>
        /// <param name="attachmentId">The attachment identifier.</param>
        string CreateLink(int attachmentId);

        /// <summary>
        /// Creates the link.
        /// </summary>
        /// <param name="attachmentId">The attachment identifier.</param>
        /// <param name="lifetime">The lifetime.</param>
        string CreateLink(int attachmentId, TimeSpan lifetime);

        /// <summary>
        /// Attachment cloned for new entity
        /// </summary>
        /// <param name="attachmentId">Attachment id to clone</param>
        /// <param name="newFkId">New entity id</param>
        /// <param name="newEntityCode">New entity code</param>
        /// <returns> NEW attachment </returns>
        FileAttachment CloneAttachment(int attachmentId, int newFkId, EntityCode newEntityCode);

        /// <summary>
        /// Attachment cloned for new entity
        /// </summary>
        /// <param name="oldAttachment">Attachment to clone</param>
        /// <param name="newFkId">New entity id</param>
        /// <param name="newEntityCode">New entity code</param>
        /// <returns> NEW attachment </returns>
        FileAttachment CloneAttachment(FileAttachment oldAttachment, int newFkId, EntityCode newEntityCode);

        /// <summary>
        /// Lookups by entity code and foreign key ids.
        /// </summary>
        IEnumerable<FileAttachment> GetAttachmentsForEntity(string entityCode, int entityId);

        IEnumerable<FileAttachment> GetAttachmentsForSomeEntities(string entityCode, int[] entityIds);
        /// <summary>
        /// Like GetAttachmentsForSomeEntities, limited to image files.
        /// </summary>
        IEnumerable<FileAttachment> GetImagesForEntities(string entityCode, int[] entitiesIds);

        /// <summary>
        /// Gets a value indicating whether this attachment is alternate file exchange.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this attachment is alternate file exchange; otherwise, <c>false</c>.
        /// </value>
        bool IsAlternateFileExchange { get; }

        /// <summary>
        /// Copies the stored file for a new owning entity and returns a string.
        /// </summary>
        string CloneAttachmentToDisk(string oldFileName, string oldFileNameZipped, int newFkId, EntityCode newEntityCode);
        /// <summary>
        /// Returns a Guid for the extracted htmlx content.
        /// </summary>
        Guid ExtractHtmlxContent(FileAttachment attachment);
    }
}
