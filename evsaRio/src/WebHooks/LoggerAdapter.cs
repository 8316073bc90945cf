/*
 * Lets ServiceStack log through the application's logger. A call is dropped when GlobalThreshold
 * is above the call's level; otherwise it is forwarded to the matching ILogger method. Plain
 * messages go through a "{0}" template, and exception overloads append the exception's message and
 * stack trace. The Format variants pass the caller's template through unchanged.
 */
using System;
using ZALNETIA.Common.Contracts;
using ServiceStack.Logging;

namespace evsaRio.WebHooks
{
    public class LoggerAdapter : ILog
    {
        /// <summary>
        /// Member order matters, because comparisons use the underlying values 0 to 4. Example:
        /// with threshold Info (1), Debug (0) is dropped because 1 &gt; 0, while Info and higher
        /// pass.
        /// </summary>
        public enum Threshold
        {
            Debug,
            Info,
            Warn,
            Error,
            Fatal
        }
        /// <summary>
        /// Defaults to Debug, the first member, so a new adapter forwards every level until a
        /// threshold is set.
        /// </summary>
        public Threshold GlobalThreshold { get; set; }
        private readonly ILogger _logger;
        public LoggerAdapter(ILogger logger) {  _logger = logger; }

        /// <summary>
        /// Reports false whatever the threshold, so callers that check it first skip debug output.
        /// </summary>
        public bool IsDebugEnabled => false;

        public void Debug(object message) { if (GlobalThreshold > Threshold.Debug) return; _logger.Debug("{0}", message);  }

        /// <summary>
        /// The exception must be non-null, since its Message and StackTrace are read.
        /// </summary>
        public void Debug(object message, Exception exception) { if (GlobalThreshold > Threshold.Debug) return; _logger.Debug("message:{0}\nException:{1}\n{2}", message, exception.Message, exception.StackTrace); }

        public void DebugFormat(string format, params object[] args) { if (GlobalThreshold > Threshold.Debug) return; _logger.Debug(format, args); }

        public void Error(object message) { if (GlobalThreshold > Threshold.Error) return; _logger.Error("{0}", message); }

        public void Error(object message, Exception exception) { if (GlobalThreshold > Threshold.Error) return; _logger.Error("message:{0}\nException:{1}\n{2}", message, exception.Message, exception.StackTrace); }

        public void ErrorFormat(string format, params object[] args) { if (GlobalThreshold > Threshold.Error) return; _logger.Error(format, args); }

        /// <summary>
        /// Fatal is the highest level, so no threshold drops Fatal calls.
        /// </summary>
        public void Fatal(object message) { if (GlobalThreshold > Threshold.Fatal) return; _logger.Fatal("{0}", message); }

        public void Fatal(object message, Exception exception) { if (GlobalThreshold > Threshold.Fatal) return; _logger.Fatal("message:{0}\nException:{1}\n{2}", message, exception.Message, exception.StackTrace); }

        public void FatalFormat(string format, params object[] args) { if (GlobalThreshold > Threshold.Fatal) return; _logger.Fatal(format, args); }

        public void Info(object message) { if (GlobalThreshold > Threshold.Info) return; _logger.Info("{0}", message); }

        public void Info(object message, Exception exception) { if (GlobalThreshold > Threshold.Info) return; _logger.Info("message:{0}\nException:{1}\n{2}", message, exception.Message, exception.StackTrace); }

        public void InfoFormat(string format, params object[] args) { if (GlobalThreshold > Threshold.Info) return; _logger.Info(format, args); }

        public void Warn(object message) { if (GlobalThreshold > Threshold.Warn) return; _logger.Warn("{0}", message); }

        public void Warn(object message, Exception exception) { if (GlobalThreshold > Threshold.Warn) return; _logger.Warn("message:{0}\nException:{1}\n{2}", message, exception.Message, exception.StackTrace); }

        public void WarnFormat(string format, params object[] args)
        {
            if (GlobalThreshold > Threshold.Warn)
                return;

            _logger.Warn(format, args);
        }
    }
}
