namespace dorveTor.My
{

    [global::System.CodeDom.Compiler.GeneratedCode("MyTemplate", "11.0.0.0")]
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    internal class MyComputer : global::Microsoft.VisualBasic.Devices.Computer
    {

        [global::System.Diagnostics.DebuggerHidden()]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public MyComputer()
        {
        }
    }

    [global::Microsoft.VisualBasic.HideModuleName()]
    [global::System.Diagnostics.DebuggerNonUserCode()]
    [global::System.Runtime.CompilerServices.CompilerGenerated()]
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    static class MyProject
    {

        private static readonly ThreadSafeObjectProvider<MyComputer> m_ComputerObjectProvider = new ThreadSafeObjectProvider<MyComputer>();

        private static readonly ThreadSafeObjectProvider<MyApplication> m_AppObjectProvider = new ThreadSafeObjectProvider<MyApplication>();

        private static readonly ThreadSafeObjectProvider<global::Microsoft.VisualBasic.ApplicationServices.User> m_UserObjectProvider = new ThreadSafeObjectProvider<global::Microsoft.VisualBasic.ApplicationServices.User>();

        private static ThreadSafeObjectProvider<MyForms> m_MyFormsObjectProvider = new ThreadSafeObjectProvider<MyForms>();

        private static readonly ThreadSafeObjectProvider<MyWebServices> m_MyWebServicesObjectProvider = new ThreadSafeObjectProvider<MyWebServices>();

        [global::System.ComponentModel.Design.HelpKeyword("My.Computer")]
        internal static MyComputer Computer
        {
            [global::System.Diagnostics.DebuggerHidden()]
            get
            {
                return m_ComputerObjectProvider.GetInstance;
            }
        }

        [global::System.ComponentModel.Design.HelpKeyword("My.Application")]
        internal static MyApplication Application
        {
            [global::System.Diagnostics.DebuggerHidden()]
            get
            {
                return m_AppObjectProvider.GetInstance;
            }
        }

        [global::System.ComponentModel.Design.HelpKeyword("My.User")]
        internal static global::Microsoft.VisualBasic.ApplicationServices.User User
        {
            [global::System.Diagnostics.DebuggerHidden()]
            get
            {
                return m_UserObjectProvider.GetInstance;
            }
        }

        [global::System.ComponentModel.Design.HelpKeyword("My.Forms")]
        internal static MyForms Forms
        {
            [global::System.Diagnostics.DebuggerHidden()]
            get
            {
                return m_MyFormsObjectProvider.GetInstance;
            }
        }

        [global::System.ComponentModel.Design.HelpKeyword("My.WebServices")]
        internal static MyWebServices WebServices
        {
            [global::System.Diagnostics.DebuggerHidden()]
            get
            {
                return m_MyWebServicesObjectProvider.GetInstance;
            }
        }

        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::Microsoft.VisualBasic.MyGroupCollection("System.Windows.Forms.Form", "Create__Instance__", "Dispose__Instance__", "My.MyProject.Forms")]
        internal sealed class MyForms
        {

            [global::System.ThreadStatic()]
            private static global::System.Collections.Hashtable m_FormBeingCreated;

            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            public AddAppCode m_AddAppCode;

            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            public RegistryEditor m_RegistryEditor;

            [global::System.Diagnostics.DebuggerHidden()]
            private static T Create__Instance__<T>(T Instance) where T : global::System.Windows.Forms.Form, new()
            {
                if (Instance == null || Instance.IsDisposed)
                {
                    if (m_FormBeingCreated != null)
                    {
                        if (m_FormBeingCreated.ContainsKey(typeof(T)))
                        {
                            throw new global::System.InvalidOperationException(global::Microsoft.VisualBasic.CompilerServices.Utils.GetResourceString("WinForms_RecursiveFormCreate"));
                        }
                    }
                    else
                    {
                        m_FormBeingCreated = new global::System.Collections.Hashtable();
                    }
                    m_FormBeingCreated.Add(typeof(T), null);
                    try
                    {
                        return new T();
                    }
                    catch (global::System.Reflection.TargetInvocationException ex) when (ex.InnerException != null)
                    {
                        string message = global::Microsoft.VisualBasic.CompilerServices.Utils.GetResourceString("WinForms_SeeInnerException", ex.InnerException.Message);
                        throw new global::System.InvalidOperationException(message, ex.InnerException);
                    }
                    finally
                    {
                        m_FormBeingCreated.Remove(typeof(T));
                    }
                }
                return Instance;
            }

            [global::System.Diagnostics.DebuggerHidden()]
            private void Dispose__Instance__<T>(ref T instance) where T : global::System.Windows.Forms.Form
            {
                instance.Dispose();
                instance = default(T);
            }

            [global::System.Diagnostics.DebuggerHidden()]
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            public MyForms()
            {
            }

            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            public override bool Equals(object o)
            {
                return base.Equals(o);
            }

            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            public override int GetHashCode()
            {
                return base.GetHashCode();
            }

            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            internal new global::System.Type GetType()
            {
                return typeof(MyForms);
            }

            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            public override string ToString()
            {
                return base.ToString();
            }

            public AddAppCode AddAppCode
            {
                get
                {
                    m_AddAppCode = Create__Instance__<AddAppCode>(m_AddAppCode);
                    return m_AddAppCode;
                }
                set
                {
                    if (value != m_AddAppCode)
                    {
                        if (value != null)
                        {
                            throw new global::System.ArgumentException("Property can only be set to Nothing");
                        }
                        this.Dispose__Instance__<AddAppCode>(ref m_AddAppCode);
                    }
                }
            }

            public RegistryEditor RegistryEditor
            {
                get
                {
                    m_RegistryEditor = Create__Instance__<RegistryEditor>(m_RegistryEditor);
                    return m_RegistryEditor;
                }
                set
                {
                    if (value != m_RegistryEditor)
                    {
                        if (value != null)
                        {
                            throw new global::System.ArgumentException("Property can only be set to Nothing");
                        }
                        this.Dispose__Instance__<RegistryEditor>(ref m_RegistryEditor);
                    }
                }
            }
        }

        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::Microsoft.VisualBasic.MyGroupCollection("System.Web.Services.Protocols.SoapHttpClientProtocol", "Create__Instance__", "Dispose__Instance__", "")]
        internal sealed class MyWebServices
        {

            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            [global::System.Diagnostics.DebuggerHidden()]
            public override bool Equals(object o)
            {
                return base.Equals(o);
            }

            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            [global::System.Diagnostics.DebuggerHidden()]
            public override int GetHashCode()
            {
                return base.GetHashCode();
            }

            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            [global::System.Diagnostics.DebuggerHidden()]
            internal new global::System.Type GetType()
            {
                return typeof(MyWebServices);
            }

            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            [global::System.Diagnostics.DebuggerHidden()]
            public override string ToString()
            {
                return base.ToString();
            }

            [global::System.Diagnostics.DebuggerHidden()]
            private static T Create__Instance__<T>(T instance) where T : new()
            {
                if (instance == null)
                {
                    return new T();
                }
                return instance;
            }

            [global::System.Diagnostics.DebuggerHidden()]
            private void Dispose__Instance__<T>(ref T instance)
            {
                instance = default(T);
            }

            [global::System.Diagnostics.DebuggerHidden()]
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            public MyWebServices()
            {
            }
        }

        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.Runtime.InteropServices.ComVisible(false)]
        internal sealed class ThreadSafeObjectProvider<T> where T : new()
        {

            [global::System.ThreadStatic()]
            private static T m_ThreadStaticValue;

            internal T GetInstance
            {
                [global::System.Diagnostics.DebuggerHidden()]
                get
                {
                    if (m_ThreadStaticValue == null)
                    {
                        m_ThreadStaticValue = new T();
                    }
                    return m_ThreadStaticValue;
                }
            }

            [global::System.Diagnostics.DebuggerHidden()]
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            public ThreadSafeObjectProvider()
            {
            }
        }
    }

    namespace Resources
    {

        /// <summary>
        ///   A strongly-typed resource class, for looking up localized strings, etc.
        /// </summary>
        // This class was auto-generated by the StronglyTypedResourceBuilder
        // class via a tool like ResGen or Visual Studio.
        // To add or remove a member, edit your .ResX file then rerun ResGen
        // with the /str option, or rebuild your VS project.
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), global::System.Diagnostics.DebuggerNonUserCodeAttribute(), global::System.Runtime.CompilerServices.CompilerGeneratedAttribute(), global::Microsoft.VisualBasic.HideModuleNameAttribute()]
        internal sealed class Resources
        {

            private static global::System.Resources.ResourceManager resourceMan;

            private static global::System.Globalization.CultureInfo resourceCulture;

            /// <summary>
            ///   Returns the cached ResourceManager instance used by this class.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
            internal static global::System.Resources.ResourceManager ResourceManager
            {
                get
                {
                    if (object.ReferenceEquals(resourceMan, null))
                    {
                        global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("dorveTor.Resources", typeof(Resources).Assembly);
                        resourceMan = temp;
                    }
                    return resourceMan;
                }
            }

            /// <summary>
            ///   Overrides the current thread's CurrentUICulture property for all
            ///   resource lookups using this strongly typed resource class.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
            internal static global::System.Globalization.CultureInfo Culture
            {
                get
                {
                    return resourceCulture;
                }
                set
                {
                    resourceCulture = value;
                }
            }

            internal static string AppCode
            {
                get
                {
                    return ResourceManager.GetString("AppCode", resourceCulture);
                }
            }

            internal static string CannotOpenFile
            {
                get
                {
                    return ResourceManager.GetString("CannotOpenFile", resourceCulture);
                }
            }

            internal static string Checked
            {
                get
                {
                    return ResourceManager.GetString("Checked", resourceCulture);
                }
            }

            internal static string CommonConnectionString
            {
                get
                {
                    return ResourceManager.GetString("CommonConnectionString", resourceCulture);
                }
            }

            internal static string ConnectTimeout
            {
                get
                {
                    return ResourceManager.GetString("ConnectTimeout", resourceCulture);
                }
            }

            internal static string CrystalReportsObject
            {
                get
                {
                    return ResourceManager.GetString("CrystalReportsObject", resourceCulture);
                }
            }

            internal static string CrystalReportsVersion
            {
                get
                {
                    return ResourceManager.GetString("CrystalReportsVersion", resourceCulture);
                }
            }

            internal static string Database
            {
                get
                {
                    return ResourceManager.GetString("Database", resourceCulture);
                }
            }

            internal static string DataWriterConnectionString
            {
                get
                {
                    return ResourceManager.GetString("DataWriterConnectionString", resourceCulture);
                }
            }

            internal static string DataWriterPassword
            {
                get
                {
                    return ResourceManager.GetString("DataWriterPassword", resourceCulture);
                }
            }

            internal static string DebugFailEmailAlerts
            {
                get
                {
                    return ResourceManager.GetString("DebugFailEmailAlerts", resourceCulture);
                }
            }

            internal static string DoNotUseStringBuilder
            {
                get
                {
                    return ResourceManager.GetString("DoNotUseStringBuilder", resourceCulture);
                }
            }

            internal static string FastDatabaseConnectionString
            {
                get
                {
                    return ResourceManager.GetString("FastDatabaseConnectionString", resourceCulture);
                }
            }

            internal static string FEDir
            {
                get
                {
                    return ResourceManager.GetString("FEDir", resourceCulture);
                }
            }

            internal static string FileManagerMode
            {
                get
                {
                    return ResourceManager.GetString("FileManagerMode", resourceCulture);
                }
            }

            internal static string ForceSSL
            {
                get
                {
                    return ResourceManager.GetString("ForceSSL", resourceCulture);
                }
            }

            internal static string InetpubCommonDir
            {
                get
                {
                    return ResourceManager.GetString("InetpubCommonDir", resourceCulture);
                }
            }

            internal static string InetpubRootDir
            {
                get
                {
                    return ResourceManager.GetString("InetpubRootDir", resourceCulture);
                }
            }

            internal static string InitialCatalog
            {
                get
                {
                    return ResourceManager.GetString("InitialCatalog", resourceCulture);
                }
            }

            internal static string IPAddress
            {
                get
                {
                    return ResourceManager.GetString("IPAddress", resourceCulture);
                }
            }

            internal static string IsLogonServer
            {
                get
                {
                    return ResourceManager.GetString("IsLogonServer", resourceCulture);
                }
            }

            internal static string IsPerfLogsWrite
            {
                get
                {
                    return ResourceManager.GetString("IsPerfLogsWrite", resourceCulture);
                }
            }

            internal static string IsProductionServer
            {
                get
                {
                    return ResourceManager.GetString("IsProductionServer", resourceCulture);
                }
            }

            internal static string IsQAServer
            {
                get
                {
                    return ResourceManager.GetString("IsQAServer", resourceCulture);
                }
            }

            internal static string LoadBalanceLoadBalancingDBConnectionString
            {
                get
                {
                    return ResourceManager.GetString("LoadBalanceLoadBalancingDBConnectionString", resourceCulture);
                }
            }

            internal static string LoadBalanceUseSSL
            {
                get
                {
                    return ResourceManager.GetString("LoadBalanceUseSSL", resourceCulture);
                }
            }

            internal static string LoadBalanceWebPrimary
            {
                get
                {
                    return ResourceManager.GetString("LoadBalanceWebPrimary", resourceCulture);
                }
            }

            internal static string LoadBalanceWebSlave1
            {
                get
                {
                    return ResourceManager.GetString("LoadBalanceWebSlave1", resourceCulture);
                }
            }

            internal static string LoadBalanceWebSlave2
            {
                get
                {
                    return ResourceManager.GetString("LoadBalanceWebSlave2", resourceCulture);
                }
            }

            internal static string LoadBalancing
            {
                get
                {
                    return ResourceManager.GetString("LoadBalancing", resourceCulture);
                }
            }

            internal static string LogonServerURL
            {
                get
                {
                    return ResourceManager.GetString("LogonServerURL", resourceCulture);
                }
            }

            internal static string MaxRecordsForAdHocReport
            {
                get
                {
                    return ResourceManager.GetString("MaxRecordsForAdHocReport", resourceCulture);
                }
            }

            internal static string MemcachedConnectionString
            {
                get
                {
                    return ResourceManager.GetString("MemcachedConnectionString", resourceCulture);
                }
            }

            internal static string MemcachedUse
            {
                get
                {
                    return ResourceManager.GetString("MemcachedUse", resourceCulture);
                }
            }

            internal static string MinDateString
            {
                get
                {
                    return ResourceManager.GetString("MinDateString", resourceCulture);
                }
            }

            internal static string MinDateTimeString
            {
                get
                {
                    return ResourceManager.GetString("MinDateTimeString", resourceCulture);
                }
            }

            internal static string NetworkAddress
            {
                get
                {
                    return ResourceManager.GetString("NetworkAddress", resourceCulture);
                }
            }

            internal static string OleDbConnectionStringFormat
            {
                get
                {
                    return ResourceManager.GetString("OleDbConnectionStringFormat", resourceCulture);
                }
            }

            internal static string PerformanceLoggingEnabled
            {
                get
                {
                    return ResourceManager.GetString("PerformanceLoggingEnabled", resourceCulture);
                }
            }

            internal static string SydeNor
            {
                get
                {
                    return ResourceManager.GetString("SydeNor", resourceCulture);
                }
            }

            internal static string PromptForDbConnection
            {
                get
                {
                    return ResourceManager.GetString("PromptForDbConnection", resourceCulture);
                }
            }

            internal static string Provider
            {
                get
                {
                    return ResourceManager.GetString("Provider", resourceCulture);
                }
            }

            internal static string psBatchJobsConnectionString
            {
                get
                {
                    return ResourceManager.GetString("psBatchJobsConnectionString", resourceCulture);
                }
            }

            internal static string psBatchJobsDebugTheseEmailAddresses
            {
                get
                {
                    return ResourceManager.GetString("psBatchJobsDebugTheseEmailAddresses", resourceCulture);
                }
            }

            internal static string psBatchJobsEmailFromAddress
            {
                get
                {
                    return ResourceManager.GetString("psBatchJobsEmailFromAddress", resourceCulture);
                }
            }

            internal static string psBatchJobsEmailMethodCDONTSorSMTP
            {
                get
                {
                    return ResourceManager.GetString("psBatchJobsEmailMethodCDONTSorSMTP", resourceCulture);
                }
            }

            internal static string psBatchJobsLastIsLoggedOnUpdate
            {
                get
                {
                    return ResourceManager.GetString("psBatchJobsLastIsLoggedOnUpdate", resourceCulture);
                }
            }

            internal static string psBatchJobsLogFileBeginDate
            {
                get
                {
                    return ResourceManager.GetString("psBatchJobsLogFileBeginDate", resourceCulture);
                }
            }

            internal static string psBatchJobsMaxRunTimeInHours
            {
                get
                {
                    return ResourceManager.GetString("psBatchJobsMaxRunTimeInHours", resourceCulture);
                }
            }

            internal static string psBatchJobsPSCHostedEnterpriseSeperateDB
            {
                get
                {
                    return ResourceManager.GetString("psBatchJobsPSCHostedEnterpriseSeperateDB", resourceCulture);
                }
            }

            internal static string psDataWriter
            {
                get
                {
                    return ResourceManager.GetString("psDataWriter", resourceCulture);
                }
            }

            internal static string psSysReader
            {
                get
                {
                    return ResourceManager.GetString("psSysReader", resourceCulture);
                }
            }

            internal static string psUser
            {
                get
                {
                    return ResourceManager.GetString("psUser", resourceCulture);
                }
            }

            internal static string Pwd
            {
                get
                {
                    return ResourceManager.GetString("Pwd", resourceCulture);
                }
            }

            internal static string RemoteFEIPAddress
            {
                get
                {
                    return ResourceManager.GetString("RemoteFEIPAddress", resourceCulture);
                }
            }

            internal static string RemoteFERootCount
            {
                get
                {
                    return ResourceManager.GetString("RemoteFERootCount", resourceCulture);
                }
            }

            internal static string SelectedItem
            {
                get
                {
                    return ResourceManager.GetString("SelectedItem", resourceCulture);
                }
            }

            internal static string Server
            {
                get
                {
                    return ResourceManager.GetString("Server", resourceCulture);
                }
            }

            internal static string ServerInformation
            {
                get
                {
                    return ResourceManager.GetString("ServerInformation", resourceCulture);
                }
            }

            internal static string SessionDB
            {
                get
                {
                    return ResourceManager.GetString("SessionDB", resourceCulture);
                }
            }

            internal static string SMTPMailServerAddress
            {
                get
                {
                    return ResourceManager.GetString("SMTPMailServerAddress", resourceCulture);
                }
            }

            internal static string SMTPMailServerPassword
            {
                get
                {
                    return ResourceManager.GetString("SMTPMailServerPassword", resourceCulture);
                }
            }

            internal static string SMTPMailServerSendEmailFromDefault
            {
                get
                {
                    return ResourceManager.GetString("SMTPMailServerSendEmailFromDefault", resourceCulture);
                }
            }

            internal static string SMTPMailServerSendEmailFromDefaultAlways
            {
                get
                {
                    return ResourceManager.GetString("SMTPMailServerSendEmailFromDefaultAlways", resourceCulture);
                }
            }

            internal static string SMTPMailServerSendEmails
            {
                get
                {
                    return ResourceManager.GetString("SMTPMailServerSendEmails", resourceCulture);
                }
            }

            internal static string SMTPMailServerSendEmailToOnly
            {
                get
                {
                    return ResourceManager.GetString("SMTPMailServerSendEmailToOnly", resourceCulture);
                }
            }

            internal static string SMTPMailServerTimeOut
            {
                get
                {
                    return ResourceManager.GetString("SMTPMailServerTimeOut", resourceCulture);
                }
            }

            internal static string SMTPMailServerUserName
            {
                get
                {
                    return ResourceManager.GetString("SMTPMailServerUserName", resourceCulture);
                }
            }

            internal static string JalvaToDB
            {
                get
                {
                    return ResourceManager.GetString("JalvaToDB", resourceCulture);
                }
            }

            internal static string SupportTicketURL
            {
                get
                {
                    return ResourceManager.GetString("SupportTicketURL", resourceCulture);
                }
            }

            internal static string SysReaderConnectionString
            {
                get
                {
                    return ResourceManager.GetString("SysReaderConnectionString", resourceCulture);
                }
            }

            internal static string SysReaderPassword
            {
                get
                {
                    return ResourceManager.GetString("SysReaderPassword", resourceCulture);
                }
            }

            internal static string Text
            {
                get
                {
                    return ResourceManager.GetString("Text", resourceCulture);
                }
            }

            internal static string Timeout
            {
                get
                {
                    return ResourceManager.GetString("Timeout", resourceCulture);
                }
            }

            internal static string UserId
            {
                get
                {
                    return ResourceManager.GetString("UserId", resourceCulture);
                }
            }

            internal static string UserPassword
            {
                get
                {
                    return ResourceManager.GetString("UserPassword", resourceCulture);
                }
            }

            internal static string Value
            {
                get
                {
                    return ResourceManager.GetString("Value", resourceCulture);
                }
            }

            internal static string WebServerSQLServerConnectionString
            {
                get
                {
                    return ResourceManager.GetString("WebServerSQLServerConnectionString", resourceCulture);
                }
            }

            internal static string WebServerSQLServerConnectionStringDataWriter
            {
                get
                {
                    return ResourceManager.GetString("WebServerSQLServerConnectionStringDataWriter", resourceCulture);
                }
            }

            internal static string WebServerSQLServerConnectionStringSysReader
            {
                get
                {
                    return ResourceManager.GetString("WebServerSQLServerConnectionStringSysReader", resourceCulture);
                }
            }

            internal static string WebServiceURLpsWS
            {
                get
                {
                    return ResourceManager.GetString("WebServiceURLpsWS", resourceCulture);
                }
            }

            internal static string WSLogsDB
            {
                get
                {
                    return ResourceManager.GetString("WSLogsDB", resourceCulture);
                }
            }

            internal static string YCharLower
            {
                get
                {
                    return ResourceManager.GetString("YCharLower", resourceCulture);
                }
            }
        }
    }
}
