using System;
using System.Globalization;
using NLog;
using qacServiceManager.Logger.Inteface;

namespace qacServiceManager.Logger
{
    /// <summary>
    /// NLog-backed INLogger. The name picks the NLog logger (and so the target in NLog.config);
    /// jobs use the parameterless constructor and log under their class name. What is written
    /// follows NLog's levels, which the service lowers to Trace in debug mode.
    /// </summary>
    public class NewLogger : INLogger
    {
        private readonly NLog.Logger _logger;
        private readonly string _name;

        public NewLogger() : this(null)
        {
        }

        public NewLogger(string name)
        {
            _name = string.IsNullOrEmpty(name) ? GetType().Name : name;
            _logger = LogManager.GetLogger(_name);
        }

        public string Name
        {
            get { return _name; }
        }

        public void LogStart()
        {
            _logger.Info(string.Format(CultureInfo.InvariantCulture, "{0} has started.", _name));
        }

        public void LogStop()
        {
            _logger.Info(string.Format(CultureInfo.InvariantCulture, "{0} has stopped.", _name));
        }

        public void LogDebug(string message, params object[] args)
        {
            if (_logger.IsDebugEnabled)
            {
                _logger.Debug(Format(message, args));
            }
        }

        public void LogInfo(string message, params object[] args)
        {
            if (_logger.IsInfoEnabled)
            {
                _logger.Info(Format(message, args));
            }
        }

        public void LogError(string message, params object[] args)
        {
            _logger.Error(Format(message, args));
        }

        public void LogError(Exception exception)
        {
            if (exception == null)
            {
                return;
            }

            _logger.Error(exception, exception.Message);
        }

        /// <summary>
        /// A message without arguments is written as it is, so braces in an already built text
        /// (an interpolated string, a JSON body) are not taken for placeholders.
        /// </summary>
        private static string Format(string message, object[] args)
        {
            if (message == null)
            {
                return string.Empty;
            }

            if (args == null || args.Length == 0)
            {
                return message;
            }

            try
            {
                return string.Format(CultureInfo.InvariantCulture, message, args);
            }
            catch (FormatException)
            {
                // A bad format string must not lose the entry: write the text and the arguments.
                return message + " [" + string.Join(", ", args) + "]";
            }
        }
    }
}
