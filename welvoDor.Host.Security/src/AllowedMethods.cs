/*
 * Lists, per extension, the web methods that stay callable when web service access is restricted.
 * Each list is a string of bracketed method names joined by CRLF, and ValidateExtension searches
 * it, lowercased, for "[MethodName]".
 */
namespace welvoDor.Host.Security
{
    /// <summary>
    /// This will contain list of which extensions can access what in the welvoDor
    /// </summary>
    public class AllowedMethods
    {
        /// <summary>
        /// Consulted unless both automation bridge tags are restricted.
        /// </summary>
        public const string AutomationBridge = "[AutomationTestItems_Add]\r\n[AutomationTestItems_Delete]\r\n[AutomationTestItems_Load]\r\n[AutomationTestItems_Update]\r\n[AutomationRuns_Add]\r\n[Attachments_Add]\r\n[AutomationRuns_Load]\r\n[AutomationRuns_Update]\r\n[GetLoginInfo]\r\n[AutomationSchedules_LoadTestsByTimeSpan]\r\n[AutomationSchedules_Load]\r\n[AutomationSchedules_Update]\r\n[Preferences_IsExtensionRestricted]\r\n[Preferences_GetProjPreferenceByCode]\r\n[Preferences_ProjPreferenceAdd]";
        public const string MSProjectPlugin = "[ProjectPlans_ImportMSProject]\r\n[ProjectPlans_GetListOfResources]\r\n[GetLoginInfo]\r\n[ProjectPlans_ExportMSProject]\r\n[ProjectPlans_GetListOfProjectPlans]";
        /// <summary>
        /// Consulted when the "lorbevelSync.NET" tag is not restricted.
        /// </summary>
        public const string psSync = "[Preferences_IsExtensionRestricted]\r\n[Preferences_GetProjPreferenceByCode]\r\n[Preferences_ProjPreferenceAdd]\r\n[Bugs_Add]\r\n[TestCases_Add]\r\n[Bugs_Load]\r\n[TestCases_Load]\r\n[Bugs_Delete]\r\n[TestCases_Delete]\r\n[Bugs_Update]\r\n[TestCases_Update]\r\n[Bugs_LoadByCriteria]\r\n[Locks_CheckLock]\r\n[TestCases_LoadByCriteria]\r\n[ServerProperties_GetServerProperties]";
    }
}
