/*
 * Defines the COM-registered entry-point contract (fixed by its Guid) through which callers reach
 * the program's services. It exposes thirteen read-only factory properties, one per service area,
 * so a COM or .NET client needs only this single object to obtain every other factory.
 * Implementations decide how each factory is produced and whether repeated reads share one
 * instance.
 */
using System.Runtime.InteropServices;
using Lorbevel.ActiveDirectoryAuth;
using Lorbevel.Configuration;
using Lorbevel.CryptoLibrary;
using Lorbevel.DashboardData;
using Lorbevel.FilterData;
using Lorbevel.IdpConnect;
using Lorbevel.Notification;
using Lorbevel.ReportData;
using Lorbevel.Security;
using Lorbevel.Settings;
using Lorbevel.SSOData;
using Lorbevel.TestRunnerData;
using Lorbevel.Zip;

namespace Lorbevel.Core
{
    [Guid("F47867E4-31BD-4F81-BE98-17F105069B16")]
    public interface IJalvaToKit
    {
        IConfigurationManagerFactory ConfigurationManagerFactory { get; }
        ISettingsManagerFactory SettingsManagerFactory { get; }
        IPasswordRecoverySrvFactory PasswordRecoveryServiceFactory { get; }
        IIdpConnectorFactory IdpClientFactory { get; }
        ICryptoLibraryFactory CryptoLibraryFactory { get; }
        IZipManagerFactory ZipManagerFactory { get; }
        IDashboardDataFactory DashboardDataFactory { get; }
        IActiveDirectoryAuthFactory ActiveDirectoryAuthFactory { get; }
        IFilterDataFactory FilterDataFactory { get; }
        IReportDataFactory ReportDataFactory { get; }
        ITestRunnerDataFactory TestRunnerDataFactory { get; }
        INotificationFactory NotificationManagerFactory { get; }
        ISSODataFactory SSODataFactory { get; }
    }
}
