// Stands in for ServiceStack v3 (not served): ServiceStack.Logging, written from the callers.
using System;

namespace ServiceStack.Logging
{
	/// <summary>Logger used by the framework and by the code that imports ServiceStack.Logging.</summary>
	public interface ILog
	{
		bool IsDebugEnabled { get; }

		void Debug(object message);
		void Debug(object message, Exception exception);
		void DebugFormat(string format, params object[] args);

		void Error(object message);
		void Error(object message, Exception exception);
		void ErrorFormat(string format, params object[] args);

		void Fatal(object message);
		void Fatal(object message, Exception exception);
		void FatalFormat(string format, params object[] args);

		void Info(object message);
		void Info(object message, Exception exception);
		void InfoFormat(string format, params object[] args);

		void Warn(object message);
		void Warn(object message, Exception exception);
		void WarnFormat(string format, params object[] args);
	}
}
