/*
 * Carries per-request identity and scope: who the user is, which project, department and entity
 * the request targets, and flags for export, bulk, alert and email-generation work. The class is a
 * plain property bag whose only logic is the constructor defaults and two derived user checks.
 * CopyFrom duplicates one context into another field by field. The logging subclass writes a debug
 * line at creation so context lifetimes can be traced in output.
 */
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Security;
using ServiceStack.Logging;

namespace ZALNETIA.Common
{
    public class LorbevelRequestContext : ILorbevelRequestContext
    {
        /// <summary>
        /// Every context starts unidentified, with -1 for UserId, ProjId and DeptId and an Unknown
        /// entity code, so IsNoAccessUser stays true until the user fields are filled in.
        /// </summary>
        public LorbevelRequestContext()
        {
            UserId = -1;
            ProjId = -1;
            DeptId = -1;
            EntityCode = Constants.EntityCode.Unknown;
        }

        public int UserId { get; set; }

        public string UserEmail { get; set; }

        public string UserName { get; set; }

        public string UserFullName { get; set; }

        public ProjectShortInfo[] AllowedProjects { get; set; }

        public bool IsSecurityAdmin { get; set; }

        public string AuthenticatedAs { get; set; }

        public string[] Roles { get; set; }

        public string UserTimeZoneCode { get; set; }

        public string UserDateFormat { get; set; }

        public double UserTimeZoneCodeOffset { get; set; }

        public double ServerTimeOffset { get; set; }

        public EntityCode EmbeddedEntityCode { get; set; }

		public AlertAction EmbeddedEntityAction { get; set; }

        /// <summary>
        /// UserId 0 is treated as the system user; any other value, including the -1 default, is
        /// not.
        /// </summary>
        public bool IsSystemUser
        {
            get { return UserId == 0; }
        }

        /// <summary>
        /// True only for the constructor's -1 default, so a context nobody populated counts as
        /// having no access rather than acting as the system user (0).
        /// </summary>
        public bool IsNoAccessUser
        {
            get { return UserId == -1; }
        }

		public int ProjId { get; set; }

        public int DeptId { get; set; }

        public bool IsProjectActive { get; set; }

        public int? FKId { get; set; }

        public EntityCode EntityCode { get; set; }

        public int? TestHostId { get; set; }

        public int? TestRunItemId { get; set; }

        public int? TestRunId { get; set; }

        public bool IsExportRequest { get; set; }
		/// <summary>
		/// Contains indicator that this request is request from bulk operation
		/// </summary>
		public BulkAction BulkAction { get; set; }

		/// <summary>
		/// Contains information about Bulk request
		/// </summary>
		public IBulkContext BulkContext { get; set; }

		/// <summary>
		/// Contains current type of grid (All/Favorites/Saved...)
		/// </summary>
		public string ListTypeCode { get; set; }

		/// <summary>
		/// Contains exact caption of current list type: e.g. SaveListTest, gfilterLevel_MyOpenBugs
		/// </summary>
		public string ListCaption { get; set; }

		public bool SkipAlertsSending { get; set; }

        public bool IsEmailGenerationProcess { get; set; }

		public bool EmailGeneratorIsEntityDeleted { get; set; } = false;

		public bool EmailGeneratorAddHistory { get; set; }
	}

    public static class LorbevelRequestContextExtension
    {
        /// <summary>
        /// Overwrites every settable property declared on LorbevelRequestContext with the source's
        /// value; IsSystemUser and IsNoAccessUser then follow from the copied UserId. A property
        /// added to the context must also be added here, or copies keep the target's old value. The
        /// source must not be null.
        /// </summary>
        public static void CopyFrom(this ILorbevelRequestContext current, ILorbevelRequestContext from)
        {
            current.ProjId = from.ProjId;
            current.DeptId = from.DeptId;
            current.IsProjectActive = from.IsProjectActive;
            current.FKId = from.FKId;
            current.EntityCode = from.EntityCode;
            current.TestHostId = from.TestHostId;
            current.TestRunItemId = from.TestRunItemId;
            current.TestRunId = from.TestRunId;
            current.UserId = from.UserId;
            current.UserEmail = from.UserEmail;
            current.UserName = from.UserName;
            current.UserFullName = from.UserFullName;
            // Arrays and the bulk context are assigned by reference, so afterwards both contexts
            // share the same AllowedProjects, Roles and BulkContext instances.
            current.AllowedProjects = from.AllowedProjects;
            current.IsSecurityAdmin = from.IsSecurityAdmin;
            current.AuthenticatedAs = from.AuthenticatedAs;
            current.Roles = from.Roles;
            current.UserTimeZoneCode = from.UserTimeZoneCode;
            current.UserDateFormat = from.UserDateFormat;
            current.UserTimeZoneCodeOffset = from.UserTimeZoneCodeOffset;
            current.ServerTimeOffset = from.ServerTimeOffset;
            current.EmbeddedEntityCode = from.EmbeddedEntityCode;
            current.EmbeddedEntityAction = from.EmbeddedEntityAction;
            current.IsExportRequest = from.IsExportRequest;
            current.BulkAction = from.BulkAction;
            current.BulkContext = from.BulkContext;
            current.ListTypeCode = from.ListTypeCode;
            current.ListCaption = from.ListCaption;
            current.SkipAlertsSending = from.SkipAlertsSending;
            current.IsEmailGenerationProcess = from.IsEmailGenerationProcess;
            current.EmailGeneratorIsEntityDeleted = from.EmailGeneratorIsEntityDeleted;
            current.EmailGeneratorAddHistory = from.EmailGeneratorAddHistory;
        }
    }

    /// <summary>
    /// Class just to print some logs to output. Need toc check request context creation and destroying
    /// </summary>
    public class LorbevelRequestContextWithIlog : LorbevelRequestContext
    {
        /// <summary>
        /// The base constructor runs first, so the defaults are already set when the message is
        /// logged; the logger is used directly and must not be null.
        /// </summary>
        public LorbevelRequestContextWithIlog(ILog logger)
        {
            logger.Debug("Context created");
        }

    }
}
