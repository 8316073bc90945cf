namespace SoltaVo.Data
{
    /// <summary>
    /// Service-wide mail, debug and polling options, the CommonSettings element of Settings.xml
    /// (the same element the settings editor writes from Config.Data.CommonSettings).
    /// </summary>
    public class CommonSettings
    {
        private string m_ErrorEmailsTo;
        private int m_CheckInterval;
        private bool m_DebugMode;
        private string m_smtpServer;
        private string m_userName;
        private string m_password;
        private string m_emailSendFrom;
        private string m_emailDevSendTo;

        public CommonSettings() : base()
        {
        }

        /// <summary>Recipients of the error emails the service sends.</summary>
        public string ErrorEmailsTo { get => m_ErrorEmailsTo; set => m_ErrorEmailsTo = value; }

        /// <summary>Seconds between two checks for due jobs.</summary>
        public int CheckInterval { get => m_CheckInterval; set => m_CheckInterval = value; }

        public bool DebugMode { get => m_DebugMode; set => m_DebugMode = value; }

        public string SMTPServer { get => m_smtpServer; set => m_smtpServer = value; }

        public string UserName { get => m_userName; set => m_userName = value; }

        public string Password { get => m_password; set => m_password = value; }

        public string EmailSendFrom { get => m_emailSendFrom; set => m_emailSendFrom = value; }

        /// <summary>When set, every mail goes to this address instead (see EmailManager).</summary>
        public string EmailDevSendTo { get => m_emailDevSendTo; set => m_emailDevSendTo = value; }
    }
}
