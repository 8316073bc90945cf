/*
 * COM-visible contract for reading, creating, saving and parsing SSO settings as
 * SSOSettingComObject values, looked up by department or domain. The save method accepts an
 * untyped object and returns its outcome as a string, while lookups take optional security
 * information.
 */
using System.Runtime.InteropServices;
using Lorbevel.SSOData.Entity;

namespace Lorbevel.SSOData
{
    /// <summary>
    /// Defines the Data Provider Interface.
    /// </summary>
    [ComVisible(true)]
    [Guid("235C882F-6122-46D4-9619-FB7C81B7772D")]
    public interface ISSODataProvider
    {
        SSOSettingComObject GetSSOSettingComObject();

        SSOSettingComObject GetSSOSettingsByDeptId(int deptId, int userId, string securityInfo = null);

        SSOSettingComObject GetSSOSettingsByDomain(string domain, int userId, string securityInfo = null);

        string SaveSSOSetting(object ssoSetting, int deptId, int userId, string securityInfo = null);

        SSOSettingComObject ParseSSOSetting(string metadata);
    }
}
