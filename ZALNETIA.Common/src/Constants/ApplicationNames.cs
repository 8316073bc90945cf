/*
 * Fixed display names for the product's separate programs and services, so each can identify
 * itself by a shared string. Being const, each value is copied into every calling assembly at
 * build time, and a renamed value reaches a caller only after that caller is rebuilt.
 */
namespace ZALNETIA.Common.Constants
{
    public static class ApplicationNames
    {
        public const string InternalAPI = "QAC InternalAPI Service";
        public const string REST = "QAC REST Service";
        public const string PasswordRecoverySrv = "QAC LORBEVEL.Net PasswordRecoverySrv";
        public const string DashboardDataProvider = "QAC LORBEVEL.Net DashboardDataProvider";
        public const string FilterDataProvider = "QAC LORBEVEL.Net FilterDataProvider";
        public const string ReportDataProvider = "QAC LORBEVEL.Net ReportDataProvider";
        public const string TestRunnerDataProvider = "QAC LORBEVEL.Net TestRunnerDataProvider";
        public const string NotificationProvider = "QAC LORBEVEL.Net NotificationProvider";
        public const string SSODataProvider = "QAC LORBEVEL.Net SSODataProvider";

        /// <summary>
        /// Unlike the group above, these names have no LORBEVEL.Net segment after the common
        /// prefix.
        /// </summary>
        public const string SOAPService = "QAC SOAP service";
        public const string JIRAConnectorConsole = "QAC JIRA Connector Console";
        public const string EntityChangesNotificationSender = "QAC EntityChangesNotificationSender";
        public const string JIRAConnectorWinService = "QAC JIRA Connector WinService";
        public const string JiraCloudAddOn = "QAC JiraCloudAddOn";
        public const string ServiceManager = "QAC ServiceManager";
        public const string SSOService = "QAC SSO Service";
        public const string ReportEngine = "QAC Report Engine";
        public const string StorageTool = "QAC Storage Tool";
    }
}
