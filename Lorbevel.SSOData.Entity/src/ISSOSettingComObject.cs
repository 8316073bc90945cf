/*
 * Declares the COM-visible contract for one single sign-on setting record as get/set properties
 * only. The class SSOSettingComObject implements every member.
 */
using System;
using System.Runtime.InteropServices;

namespace Lorbevel.SSOData.Entity
{
    /// <summary>
    /// The fixed Guid is the interface's COM identity. Changing it breaks clients that were
    /// registered against the old value.
    /// </summary>
    [Guid("C7E08AD1-11A1-41F0-BA58-DCFE5ECEC476")]
    [ComVisible(true)]
    public interface ISSOSettingComObject
    {
        int Id { get; set; }

        int DeptId { get; set; }

        string Domain { get; set; }

        string EntityId { get; set; }

        string X509Certificate { get; set; }

        string SingleSignOnUrl { get; set; }

        string SingleLogoutUrl { get; set; }

        bool CreateUserOnDemand { get; set; }

        int DefaultSecurityGroupId { get; set; }

        int DefaultProjectId { get; set; }

        string DefaultTimeZone { get; set; }

        bool AllowInternalLogon { get; set; }

        DateTime DateCreated { get; set; }

        DateTime DateUpdated { get; set; }

        int UpdateUserId { get; set; }

        bool IsEnabled { get; set; }
    }
}
