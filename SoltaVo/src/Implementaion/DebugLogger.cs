using System.Diagnostics;

namespace SoltaVo.Implementaion
{
    /// <summary>
    /// Service log for debug mode: like DefaultLogger, but progress messages are written at
    /// Information level, so every start and end of a job shows in the application log.
    /// </summary>
    public class DebugLogger : DefaultLogger
    {
        public DebugLogger(string errorEmailsTo) : base(errorEmailsTo)
        {
        }

        public override void WriteMessage(string msg)
        {
            Write(msg, TraceEventType.Information);
        }
    }
}
