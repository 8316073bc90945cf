/*
 * Holds the element names used inside SOAP request and response bodies as string constants, in
 * alphabetical order. A name ending in Result is the response element of an operation in
 * WcfMessageNames, formed as the operation name plus Result; for example, Bugs_Load gives
 * Bugs_LoadResult. The other names are fields carried in the messages, such as the Attachments_Add
 * request's Attachment, File and SaveOriginal.
 */
namespace welvoDor.Service.Entity
{
    /// <summary>
    /// Wire names of the elements inside SOAP messages; each value is the element name itself.
    /// </summary>
    public static class WcfMessageProperties
    {
        public const string Attachment = "Attachment";

        public const string AttachmentId = "AttachmentId";

        /// <summary>
        /// Not every operation has a result element here: the delete operations, Folders_Update and
        /// SendEmail have none.
        /// </summary>
        public const string Attachments_AddResult = "Attachments_AddResult";

        public const string Attachments_GetAttachmentResult = "Attachments_GetAttachmentResult";

        public const string Attachments_GetAttachmentsListResult = "Attachments_GetAttachmentsListResult";

        /// <summary>
        /// FileService reads ProjId from AuthenticationData and passes it to the mapper when it
        /// adds an attachment.
        /// </summary>
        public const string AuthenticationData = "AuthenticationData";

        public const string Bug = "Bug";

        public const string BugId = "BugId";

        public const string Bugs_AddResult = "Bugs_AddResult";

        public const string Bugs_GetStatusesResult = "Bugs_GetStatusesResult";

        public const string Bugs_LoadByCriteriaResult = "Bugs_LoadByCriteriaResult";

        public const string Bugs_LoadResult = "Bugs_LoadResult";

        public const string CC = "CC";

        public const string Condition = "Condition";

        public const string EmailBody = "EmailBody";

        /// <summary>
        /// EntityCode and FKId together identify the record that an attachment belongs to.
        /// FileService converts EntityCode to an EntityCode value and rejects Unknown.
        /// </summary>
        public const string EntityCode = "EntityCode";

        public const string FKId = "FKId";

        public const string File = "File";

        public const string Folder = "Folder";

        public const string FolderId = "FolderId";

        public const string Folders_AddResult = "Folders_AddResult";

        public const string Folders_LoadByCriteriaResult = "Folders_LoadByCriteriaResult";

        public const string Folders_LoadResult = "Folders_LoadResult";

        public const string From = "From";

        public const string GetLoginInfoByEntityResult = "GetLoginInfoByEntityResult";

        public const string GetLoginInfoResult = "GetLoginInfoResult";

        public const string Locks_CheckLockResult = "Locks_CheckLockResult";

        public const string NewNotes = "NewNotes";

        public const string PageNumber = "PageNumber";

        public const string PageSize = "PageSize";

        public const string SaveOriginal = "SaveOriginal";

        public const string SendEmailAlert = "SendEmailAlert";

        public const string Sorting = "Sorting";

        public const string Subject = "Subject";

        public const string To = "To";
    }
}
