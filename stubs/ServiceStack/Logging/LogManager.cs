// Stands in for ServiceStack v3 (not served): ServiceStack.Logging, written from the callers.
using System;
using System.Diagnostics;
using ServiceStack.Logging.Support.Logging;

namespace ServiceStack.Logging
{
	/// <summary>Static entry point: hands out loggers from the configured factory (a null logger when none is set).</summary>
	public static class LogManager
	{
		private static ILogFactory logFactory;

		public static ILogFactory LogFactory
		{
			get { return logFactory ?? (logFactory = new NullLogFactory()); }
			set { logFactory = value; }
		}

		public static ILog GetLogger(Type type)
		{
			return LogFactory.GetLogger(type);
		}

		public static ILog GetLogger(string typeName)
		{
			return LogFactory.GetLogger(typeName);
		}

		/// <summary>Logger named after the class that calls this method.</summary>
		public static ILog GetLogger()
		{
			var method = new StackFrame(1, false).GetMethod();
			var type = method == null ? null : method.DeclaringType;
			return type != null ? LogFactory.GetLogger(type) : LogFactory.GetLogger(typeof(LogManager));
		}
	}

	/// <summary>Factory of loggers that write nothing.</summary>
	public class NullLogFactory : ILogFactory
	{
		public ILog GetLogger(Type type)
		{
			return new NullDebugLogger(type);
		}

		public ILog GetLogger(string typeName)
		{
			return new NullDebugLogger(typeName);
		}

		public ILog GetLogger()
		{
			var method = new StackFrame(1, false).GetMethod();
			return new NullDebugLogger(method == null ? null : method.DeclaringType);
		}
	}

}
