using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.ServiceProcess;
using System.Timers;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace SoltaVo
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public class SoltaVo : ServiceBase
    {
        private global::SoltaVo.Data.Settings m_Settings;

        internal virtual Timer m_Timer
        {
            get => _m_Timer;

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                var _Vb_t_eh_1 = new System.Timers.ElapsedEventHandler(OnTimedEvent);
                if (_m_Timer is not null)
                {
                    _m_Timer.Elapsed -= _Vb_t_eh_1;
                }

                _m_Timer = value;
                if (_m_Timer is not null)
                {
                    _m_Timer.Elapsed += _Vb_t_eh_1;
                }
            }
        }

        private Timer _m_Timer;
        private global::SoltaVo.Manager.JobManager m_JobManager;
        private static ILogger m_Logger;
        private qacServiceManager.Logger.NewLogger _nlogger;

        public static ILogger Logger
        {
            get => m_Logger;
            set => m_Logger = value;
        }

        public static int m_emailsQueued = 0;

        protected override void OnStart(string[] args)
        {
            _nlogger = new qacServiceManager.Logger.NewLogger("ServiceManager");

            // ******* Load the settings ********
            m_Settings = global::SoltaVo.Data.Settings.ReadConfig(My.MyProject.Application.Info.DirectoryPath + @"\Settings.xml", null);
            if (m_Settings.CommonSettings.DebugMode)
            {
                NLog.LogManager.GlobalThreshold = NLog.LogLevel.Trace;
            }
            else
            {
                NLog.LogManager.GlobalThreshold = NLog.LogLevel.Info;
            }

            _nlogger.LogStart();
            _nlogger.LogInfo("Debug mode: {0}.", m_Settings.CommonSettings.DebugMode);
            _nlogger.LogDebug(m_Settings.ToString());

            m_JobManager = new global::SoltaVo.Manager.JobManager(_nlogger);
            m_JobManager.Jobs = m_Settings.Jobs;
            m_Timer = new Timer(m_Settings.CommonSettings.CheckInterval * 1000); // in seconds to milliseconds

            // ********** Log functions
            if (m_Settings.CommonSettings.DebugMode)
            {                
                Logger = new global::SoltaVo.Implementaion.DebugLogger(m_Settings.CommonSettings.ErrorEmailsTo);
            }
            else
            {
                Logger = new global::SoltaVo.Implementaion.DefaultLogger(m_Settings.CommonSettings.ErrorEmailsTo);
            }

            Manager.EmailManager.SMTPServer = m_Settings.CommonSettings.SMTPServer;
            Manager.EmailManager.UserName = m_Settings.CommonSettings.UserName;
            Manager.EmailManager.Password = m_Settings.CommonSettings.Password;
            Manager.EmailManager.EmailSendFrom = m_Settings.CommonSettings.EmailSendFrom;
            Manager.EmailManager.EmailDevSendTo = m_Settings.CommonSettings.EmailDevSendTo;
            m_Timer.Start();
        }

        protected override void OnStop()
        {
            if (_nlogger is not null)
            {
                _nlogger.LogStop();
            }

            if (m_Timer is not null)
            {
                m_Timer.Stop();
            }
        }

        public SoltaVo()
        {

            // This call is required by the Component Designer.
            InitializeComponent();

            // Add any initialization after the InitializeComponent() call
            AutoLog = true;
        }

        private void OnTimedEvent(object sender, ElapsedEventArgs e)
        {
            try
            {
                m_JobManager.ExecuteJobs(e.SignalTime);
            }
            catch (Exception ex)
            {
                _nlogger.LogError(ex);
                Logger.WriteError(ex.Message);
            }
        }

        // Component overrides dispose to clean up the component list.
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components is not null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        [MTAThread()]
        [DebuggerNonUserCode()]
        public static void Main()
        {
            Run(new SoltaVo());
        }

        // Required by the Component Designer
        private System.ComponentModel.IContainer components;

        // NOTE: The following procedure is required by the Component Designer
        // It can be modified using the Component Designer.  
        // Do not modify it using the code editor.
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            // 
            // SoltaVo
            // 
            ServiceName = "SoltaVo";
        }
    }
}
