/*
 * Implements the entry-point contract by building a SimpleInjector container once and answering
 * every factory property from it. The constructor creates the container, passes it to
 * Bootstrapper.Init, then verifies it, so construction fails before any property is read if a
 * registration cannot be built. Each property asks the container on every read, so the lifestyle
 * chosen at registration decides whether repeated reads return one shared object. Dispose releases
 * the container, so it belongs after the last factory lookup.
 */
using System;
using System.Runtime.InteropServices;
using SimpleInjector;
using Lorbevel.Configuration;
using Lorbevel.CryptoLibrary;
using Lorbevel.DashboardData;
using Lorbevel.Settings;
using Lorbevel.Security;
using Lorbevel.Zip;
using Lorbevel.ActiveDirectoryAuth;
using Lorbevel.Notification;
using Lorbevel.FilterData;
using Lorbevel.ReportData;
using Lorbevel.TestRunnerData;
using Lorbevel.IdpConnect;
using Lorbevel.SSOData;
using Lorbevel.Bootstrapper;

namespace Lorbevel.Core
{
    [Guid("C6BA1C75-CDCF-4DF3-AC53-A79F6A20D2F0")]
    public class JalvaToKit : IJalvaToKit, IDisposable
    {
        public JalvaToKit()
        {
            _container = new Container();
            // Registration has to happen here, before Verify, because SimpleInjector locks a
            // container against new registrations once it is verified or first resolved.
            Bootstrapper.Bootstrapper.Init(_container);
            // VerifyOnly builds every registration to prove it can be resolved, throwing on
            // failure, but skips the diagnostic analysis that the full Verify option also runs.
            _container.Verify(VerificationOption.VerifyOnly);
        }

        public IConfigurationManagerFactory ConfigurationManagerFactory
        {
            // Resolved anew on each read rather than cached in a field, so every getter depends on
            // the registration lifestyle rather than on state held by this class.
            get { return _container.GetInstance<IConfigurationManagerFactory>(); }
        }

        public ISettingsManagerFactory SettingsManagerFactory
        {
            get { return _container.GetInstance<ISettingsManagerFactory>(); }
        }

        public IPasswordRecoverySrvFactory PasswordRecoveryServiceFactory
        {
            get { return _container.GetInstance<IPasswordRecoverySrvFactory>(); }
        }

        public IIdpConnectorFactory IdpClientFactory
        {
            get { return _container.GetInstance<IIdpConnectorFactory>(); }
        }

        public ICryptoLibraryFactory CryptoLibraryFactory
        {
            get { return _container.GetInstance<ICryptoLibraryFactory>(); }
        }

        public IZipManagerFactory ZipManagerFactory
        {
            get { return _container.GetInstance<IZipManagerFactory>(); }
        }

        public IDashboardDataFactory DashboardDataFactory
        {
            get { return _container.GetInstance<IDashboardDataFactory>(); }
        }

        public IActiveDirectoryAuthFactory ActiveDirectoryAuthFactory
        {
            get { return _container.GetInstance<IActiveDirectoryAuthFactory>(); }
        }

        public IFilterDataFactory FilterDataFactory
        {
            get { return _container.GetInstance<IFilterDataFactory>(); }
        }

        public IReportDataFactory ReportDataFactory
        {
            get { return _container.GetInstance<IReportDataFactory>(); }
        }

        public ITestRunnerDataFactory TestRunnerDataFactory
        {
            get { return _container.GetInstance<ITestRunnerDataFactory>(); }
        }

        public INotificationFactory NotificationManagerFactory
        {
            get { return _container.GetInstance<INotificationFactory>(); }
        }

        public ISSODataFactory SSODataFactory
        {
            get { return _container.GetInstance<ISSODataFactory>(); }
        }

        #region IDisposable Support
        public void Dispose()
        {
            // The container is shared by all the factory getters above; after this call none of
            // them should be read.
            _container?.Dispose();
        }
        /// <summary>
        /// Assigned only in the constructor and never replaced, so all getters and Dispose act on
        /// the same container.
        /// </summary>
        private readonly Container _container;

        #endregion
    }
}
