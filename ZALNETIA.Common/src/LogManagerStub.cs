/*
 * Implements ILogManager by returning a new LoggerStub from every overload, ignoring the name,
 * type, project and user arguments, so each caller gets a logger that discards everything.
 */
using System;
using ZALNETIA.Common.Contracts;

namespace ZALNETIA.Common
{
    public class LogManagerStub : ILogManager
    {
        public ILogger GetLogger(string name)
        {
            return new LoggerStub();
        }

        public ILogger GetLogger(Type type)
        {
            return new LoggerStub();
        }

        public ILogger GetLogger()
        {
            return new LoggerStub();
        }

        public ILogger GetLoggerForSlowQueries(int projectId, int userId)
        {
            return new LoggerStub();
        }
    }
}
