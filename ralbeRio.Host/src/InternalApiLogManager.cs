using System;
using System.Diagnostics;
using ZALNETIA.Common.Contracts;
using evsaRio.Common;
using ILogger = ZALNETIA.Common.Contracts.ILogger;

namespace ralbeRio.Common
{
    /// <summary>
    /// NLog-based log manager of the internal API (targets and rules come from NLog.config beside
    /// the host). The LogLevel setting becomes NLog's global threshold; slow database queries go to
    /// the "SlowQueries" logger with the project and user of the request as event properties.
    /// </summary>
    public class InternalApiLogManager : ILogManager
    {
        public const string SlowQueriesLoggerName = "SlowQueries";

        public InternalApiLogManager(IGlobalSettingsProvider globalSettingsProvider)
        {
            NLog.LogManager.EnableLogging();
            // LogLevels starts at Debug, NLog's ordinals at Trace, so they are one apart.
            NLog.LogManager.GlobalThreshold = NLog.LogLevel.FromOrdinal((int)globalSettingsProvider.LogLevel + 1);
        }

        public ILogger GetLogger(string name)
        {
            return new Logger(NLog.LogManager.GetLogger(name));
        }

        public ILogger GetLogger(Type type)
        {
            return new Logger(NLog.LogManager.GetLogger(type.Name));
        }

        public ILogger GetLogger()
        {
            // Frame 1 is the caller of this method; inlining can change which frame that is.
            return new Logger(NLog.LogManager.GetLogger(new StackFrame(1).GetMethod()?.DeclaringType?.Name ?? "InternalAPI(stackframe unknown)"));
        }

        public ILogger GetLoggerForSlowQueries(int projectId, int userId)
        {
            return new SlowQueriesLogger(projectId, userId);
        }

        /// <summary>
        /// Every entry carries ProjectId and UserId, e.g. for ${event-properties:item=ProjectId}.
        /// </summary>
        private class SlowQueriesLogger : Logger
        {
            public SlowQueriesLogger(int projectId, int userId) : base(NLog.LogManager.GetLogger(SlowQueriesLoggerName))
            {
                LoggerPropertiesDictionary["ProjectId"] = projectId;
                LoggerPropertiesDictionary["UserId"] = userId;
            }
        }
    }
}
