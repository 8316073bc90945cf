/*
 * Per-request state that other code reads and writes: the current project and department, optional
 * links to a parent record and to a test host, run or run item, and the signed-in user with time
 * zone, date format, allowed projects and roles. It also holds the embedded-entity and
 * bulk-operation context, list labels, and flags that steer alert and email generation. Every
 * member except IsSystemUser and IsNoAccessUser can be set.
 */
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Security;

namespace ZALNETIA.Common.Contracts
{
    public interface ILorbevelRequestContext
    {
        int ProjId { get; set; }

        int DeptId { get; set; }

        bool IsProjectActive { get; set; }

        int? FKId { get; set; }

        Constants.EntityCode EntityCode { get; set; }

        int? TestHostId { get; set; }
        int? TestRunItemId { get; set; }
        int? TestRunId { get; set; }

        int UserId { get; set; }
        string UserEmail { get; set; }
        string UserName { get; set; }
        string UserFullName { get; set; }

        ProjectShortInfo[] AllowedProjects { get; set; }
        bool IsSecurityAdmin { get; set; }

        string AuthenticatedAs { get; set; }
        string[] Roles { get; set; }

        string UserTimeZoneCode { get; set; }
        string UserDateFormat { get; set; }
        double UserTimeZoneCodeOffset { get; set; }
        double ServerTimeOffset { get; set; }

        EntityCode EmbeddedEntityCode { get; set; }

        AlertAction EmbeddedEntityAction { get; set; }

        bool IsExportRequest { get; set; }

        bool IsSystemUser { get; }

        bool IsNoAccessUser { get; }

        Constants.BulkAction BulkAction { get; set; }
        /// <summary>
        /// Collects per-item results for the current BulkAction through IBulkContext, which stores
        /// a status for each id and returns them split into succeeded and failed maps.
        /// </summary>
        IBulkContext BulkContext { get; set; }

        string ListTypeCode { get; set; }
        string ListCaption { get; set; }

        bool SkipAlertsSending { get; set; }

        bool IsEmailGenerationProcess { get; set; }

        bool EmailGeneratorIsEntityDeleted { get; set; }

        bool EmailGeneratorAddHistory { get; set; }
    }
}
