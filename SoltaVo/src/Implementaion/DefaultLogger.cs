using System.Diagnostics;

namespace SoltaVo.Implementaion
{
    /// <summary>
    /// Service log for normal mode. Errors and warnings go to the application log; errors are
    /// also mailed to the error recipients when there are any. Progress messages are written at
    /// Verbose level, which the default log switch leaves out.
    /// </summary>
    public class DefaultLogger : ILogger
    {
        private readonly string m_ErrorEmailsTo;

        public DefaultLogger(string errorEmailsTo)
        {
            m_ErrorEmailsTo = errorEmailsTo;
        }

        protected string ErrorEmailsTo
        {
            get => m_ErrorEmailsTo;
        }

        public virtual void WriteError(string msg)
        {
            Write(msg, TraceEventType.Error);
            // A blank recipient list (as the settings editor's test run passes) means no mail.
            if (!string.IsNullOrWhiteSpace(m_ErrorEmailsTo))
            {
                Manager.EmailManager.SendEmailWithoutException(EmailMessages.ServiceManagerErrorSubject, msg, m_ErrorEmailsTo);
            }
        }

        public virtual void WriteWarning(string msg)
        {
            Write(msg, TraceEventType.Warning);
        }

        public virtual void WriteMessage(string msg)
        {
            Write(msg, TraceEventType.Verbose);
        }

        protected static void Write(string msg, TraceEventType severity)
        {
            My.MyProject.Application.Log.WriteEntry("SoltaVo - " + msg, severity);
        }
    }
}
