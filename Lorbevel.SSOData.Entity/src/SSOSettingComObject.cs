/*
 * Implements the settings contract as a plain data holder with no validation. Until set, strings
 * are null, numbers zero, flags false and dates DateTime.MinValue.
 */
using System;
using System.Runtime.InteropServices;

namespace Lorbevel.SSOData.Entity
{
    [ComVisible(true)]
    public class SSOSettingComObject : Lorbevel.SSOData.Entity.ISSOSettingComObject
    {
        /// <summary>
        /// COM activation needs a public parameterless constructor to create instances. This one
        /// does no setup.
        /// </summary>
        public SSOSettingComObject()
        {
        }


        public int Id { get; set; }

        public int DeptId { get; set; }

        public string Domain { get; set; }

        public string EntityId { get; set; }

        public string X509Certificate { get; set; }

        public string SingleSignOnUrl { get; set; }

        public string SingleLogoutUrl { get; set; }

        public bool CreateUserOnDemand { get; set; }

        public int DefaultSecurityGroupId { get; set; }

        public int DefaultProjectId { get; set; }

        public string DefaultTimeZone { get; set; }

        public bool AllowInternalLogon { get; set; }

        public DateTime DateCreated { get; set; }

        public DateTime DateUpdated { get; set; }

        public int UpdateUserId { get; set; }

        public bool IsEnabled { get; set; }
    }
}
