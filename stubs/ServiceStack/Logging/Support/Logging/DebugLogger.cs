// Stands in for ServiceStack v3 (not served): ServiceStack.Logging.Support.Logging, written from the callers.
using System;
using System.Globalization;

namespace ServiceStack.Logging.Support.Logging
{
	/// <summary>Logger that writes each entry to System.Diagnostics.Debug.</summary>
	public class DebugLogger : ILog
	{
		private readonly string name;

		public DebugLogger(string type)
		{
			name = type;
		}

		public DebugLogger(Type type)
			: this(type == null ? null : type.Name)
		{
		}

		public bool IsDebugEnabled
		{
			get { return true; }
		}

		private void Log(string level, object message, Exception exception)
		{
			var text = string.Format(CultureInfo.InvariantCulture, "{0} {1}: {2}", level, name, message);
			if (exception != null)
				text += ", Exception: " + exception;
			System.Diagnostics.Debug.WriteLine(text);
		}

		private void LogFormat(string level, string format, object[] args)
		{
			Log(level, args == null || args.Length == 0 ? format : string.Format(format, args), null);
		}

		public void Debug(object message) { Log("DEBUG", message, null); }
		public void Debug(object message, Exception exception) { Log("DEBUG", message, exception); }
		public void DebugFormat(string format, params object[] args) { LogFormat("DEBUG", format, args); }

		public void Error(object message) { Log("ERROR", message, null); }
		public void Error(object message, Exception exception) { Log("ERROR", message, exception); }
		public void ErrorFormat(string format, params object[] args) { LogFormat("ERROR", format, args); }

		public void Fatal(object message) { Log("FATAL", message, null); }
		public void Fatal(object message, Exception exception) { Log("FATAL", message, exception); }
		public void FatalFormat(string format, params object[] args) { LogFormat("FATAL", format, args); }

		public void Info(object message) { Log("INFO", message, null); }
		public void Info(object message, Exception exception) { Log("INFO", message, exception); }
		public void InfoFormat(string format, params object[] args) { LogFormat("INFO", format, args); }

		public void Warn(object message) { Log("WARN", message, null); }
		public void Warn(object message, Exception exception) { Log("WARN", message, exception); }
		public void WarnFormat(string format, params object[] args) { LogFormat("WARN", format, args); }
	}
}
