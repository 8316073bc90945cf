// Stands in for ServiceStack v3 (not served): ServiceStack.Logging.Support.Logging, written from the callers.
using System;

namespace ServiceStack.Logging.Support.Logging
{
	/// <summary>Logger that drops every entry.</summary>
	public class NullDebugLogger : ILog
	{
		public NullDebugLogger(string type)
		{
		}

		public NullDebugLogger(Type type)
		{
		}

		public bool IsDebugEnabled
		{
			get { return false; }
		}

		public void Debug(object message) { }
		public void Debug(object message, Exception exception) { }
		public void DebugFormat(string format, params object[] args) { }

		public void Error(object message) { }
		public void Error(object message, Exception exception) { }
		public void ErrorFormat(string format, params object[] args) { }

		public void Fatal(object message) { }
		public void Fatal(object message, Exception exception) { }
		public void FatalFormat(string format, params object[] args) { }

		public void Info(object message) { }
		public void Info(object message, Exception exception) { }
		public void InfoFormat(string format, params object[] args) { }

		public void Warn(object message) { }
		public void Warn(object message, Exception exception) { }
		public void WarnFormat(string format, params object[] args) { }
	}
}
