/*
 * An ILog that forwards each call to every inner logger. It rereads the configured LogLevel on
 * each call, so a change to the setting takes effect immediately. Error and Fatal calls first
 * write a record through IDbLogManager, which is obtained from the factory on every write. That
 * database write happens before the level check, so it occurs whatever LogLevel is set to.
 */
using System;
using ServiceStack.Logging;
using ServiceStack.Logging.Support.Logging;
using ServiceStack.ServiceHost;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Manager;

namespace AlmeVia.Host
{
	public class LorbevelDbLogger : ILog
	{
		private readonly ZALNETIA.Common.Contracts.IGlobalSettingsProvider _settingsProvider;
		private readonly Func<IDbLogManager> _dbLogManager;
		/// <summary>
		/// Stored as the source of every database record this logger writes.
		/// </summary>
		private const string DbErrorSource = "REST";
		private readonly ILog[] _innerLogger;
		/// <summary>
		/// True only while a failed database write is being reported, which blocks the nested Error
		/// call from writing to the database again.
		/// </summary>
		private bool _dbLogFailed;
		public LorbevelDbLogger(IGlobalSettingsProvider settingsProvider, Func<IDbLogManager> dbLogManager, params ILog[] innerLogger)
		{
			if (settingsProvider == null)
			{
				throw new ArgumentNullException(nameof(settingsProvider));
			}

			// Only an explicit null array is replaced. An empty array is kept, and then calls
			// reach no inner logger.
			if (innerLogger == null)
			{
				innerLogger = new ILog[] { new NullDebugLogger(typeof(IService)) };
			}

			this._settingsProvider = settingsProvider;
			this._dbLogManager = dbLogManager;
			this._innerLogger = innerLogger;
			// Captured once here, whereas the methods below reread LogLevel on every call.
			this.IsDebugEnabled = this._settingsProvider.LogLevel.Equals(LogLevels.Debug);
		}
		public bool IsDebugEnabled { get; private set; }

		public void Debug(object message)
		{
			// Filtering relies on LogLevels ordering: a call passes when the configured level is
			// at or below the method's level. For example, with LogLevel Error, Debug, Info and
			// Warn calls are dropped.
			if (_settingsProvider.LogLevel > LogLevels.Debug)
				return;
			WithEveryLogger(l => l.Debug(message));
		}

		public void Debug(object message, Exception exception)
		{
			if (_settingsProvider.LogLevel > LogLevels.Debug)
				return;
			// The stack trace is appended to the message text and the exception is passed along
			// too.
			WithEveryLogger(l => l.Debug(message + "\nStackTrace: " + exception.StackTrace, exception));
		}

		public void DebugFormat(string format, params object[] args)
		{
			if (_settingsProvider.LogLevel > LogLevels.Debug)
				return;
			WithEveryLogger(l => l.DebugFormat(format, args));
		}

		public void Error(object message)
		{
            // Message-only overloads record code 500. Overloads that take an exception use its
            // status code instead, for example 404 for a NotFoundException.
            LogToDb("3-Error", 500, message.ToString());
			if (_settingsProvider.LogLevel > LogLevels.Error)
				return;
			WithEveryLogger(l => l.Error(message));
		}

		public void Error(object message, Exception exception)
		{
            LogToDb("3-Error", exception.ToStatusCode(), message + "\n" + exception.StackTrace);
			if (_settingsProvider.LogLevel > LogLevels.Error)
				return;
			WithEveryLogger(l => l.Error(message, exception));
		}

		public void ErrorFormat(string format, params object[] args)
		{
            LogToDb("3-Error", 500, string.Format(format, args));
			if (_settingsProvider.LogLevel > LogLevels.Error)
				return;
			WithEveryLogger(l => l.ErrorFormat(format, args));
		}

		public void Fatal(object message)
		{
            LogToDb("4-Fatal", 500, message.ToString());
			if (_settingsProvider.LogLevel > LogLevels.Fatal)
				return;
			WithEveryLogger(l => l.Fatal(message));
		}
		
		public void Fatal(object message, Exception exception)
		{
            LogToDb("4-Fatal", exception.ToStatusCode(), message + "\n" + exception.StackTrace);
			if (_settingsProvider.LogLevel > LogLevels.Fatal)
				return;
			WithEveryLogger(l => l.Fatal(message, exception));
		}

		public void FatalFormat(string format, params object[] args)
		{
            LogToDb("4-Fatal", 500, string.Format(format, args));
			if (_settingsProvider.LogLevel > LogLevels.Fatal)
				return;
			WithEveryLogger(l => l.FatalFormat(format, args));
		}

		public void Info(object message)
		{
			if (_settingsProvider.LogLevel > LogLevels.Info)
				return;
			WithEveryLogger(l => l.Info(message));
		}

		public void Info(object message, Exception exception)
		{
			if (_settingsProvider.LogLevel > LogLevels.Info)
				return;
			WithEveryLogger(l => l.Info(message, exception));
		}

		public void InfoFormat(string format, params object[] args)
		{
			if (_settingsProvider.LogLevel > LogLevels.Info)
				return;
			WithEveryLogger(l => l.InfoFormat(format, args));
		}

		public void Warn(object message)
		{
			if (_settingsProvider.LogLevel > LogLevels.Warn)
				return;
			WithEveryLogger(l => l.Warn(message));
		}

		public void Warn(object message, Exception exception)
		{
			if (_settingsProvider.LogLevel > LogLevels.Warn)
				return;
			WithEveryLogger(l => l.Warn(message, exception));
		}

		public void WarnFormat(string format, params object[] args)
		{
			if (_settingsProvider.LogLevel > LogLevels.Warn)
				return;
			WithEveryLogger(l => l.WarnFormat(format, args));
		}

		private void WithEveryLogger(Action<ILog> action)
		{
			foreach (ILog t in _innerLogger)
			{
				action(t);
			}
		}

        /// <summary>
        /// If Add throws, the flag is set and Error reports the failure. Its nested LogToDb is
        /// skipped, so the failure reaches only the inner loggers and no recursion occurs. The flag
        /// is then cleared so that the next call tries the database again, and the original
        /// exception is not rethrown to the caller.
        /// </summary>
        private void LogToDb(string severityCode, int errorNumber, string description)
        {
            if (!_dbLogFailed)
            {
                try
                {
                    _dbLogManager().Add(severityCode, errorNumber, DbErrorSource, description);
                }
                catch (Exception exception)
                {
                    // Ignore any exception from trying to log to DB based on logging to DB exception 
                    _dbLogFailed = true;
                    this.Error("Logging to DB failed", exception);
                    _dbLogFailed = false;
                }
            }
        }
	}
}
