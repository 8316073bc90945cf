/*
 * Holds the SOAP operation names as string constants, grouped by entity prefix and kept in
 * alphabetical order, so code that names an operation on the wire uses one shared value instead of
 * repeating a literal.
 */
namespace welvoDor.Service.Entity
{
    /// <summary>
    /// Wire names of the SOAP operations (the request body element); each value is the operation name itself.
    /// </summary>
    public static class WcfMessageNames
    {
        /// <summary>
        /// These are const, so each value is copied into every assembly that uses it; a renamed
        /// operation takes effect there only after that assembly is rebuilt.
        /// </summary>
        public const string Attachments_Add = "Attachments_Add";

        public const string Attachments_Delete = "Attachments_Delete";

        public const string Attachments_GetAttachment = "Attachments_GetAttachment";

        public const string Attachments_GetAttachmentsList = "Attachments_GetAttachmentsList";

        public const string Bugs_Add = "Bugs_Add";

        public const string Bugs_Delete = "Bugs_Delete";

        public const string Bugs_GetStatuses = "Bugs_GetStatuses";

        public const string Bugs_Load = "Bugs_Load";

        public const string Bugs_LoadByCriteria = "Bugs_LoadByCriteria";

        public const string Folders_Add = "Folders_Add";

        public const string Folders_Delete = "Folders_Delete";

        public const string Folders_Load = "Folders_Load";

        public const string Folders_LoadByCriteria = "Folders_LoadByCriteria";

        public const string Folders_Update = "Folders_Update";

        public const string Locks_CheckLock = "Locks_CheckLock";

        public const string SendEmail = "SendEmail";
    }
}
