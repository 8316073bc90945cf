// Stands in for ServiceStack v3 (not served): ServiceStack.Logging, written from the callers.
using System;

namespace ServiceStack.Logging
{
	/// <summary>Creates loggers; the fork adds GetLogger() that names the logger after the calling class.</summary>
	public interface ILogFactory
	{
		ILog GetLogger(Type type);
		ILog GetLogger(string typeName);
		ILog GetLogger();
	}
}
