/*
 * Records a client-supplied log entry. The request runs through the base class's ExecuteRequest
 * and is timed by a Profiler. It is then mapped to a DbLog entity and stamped with the caller's
 * project, user and app code from the authentication data. After the entry is normalized and given
 * a version string, it is handed to the log manager. Unknown severity codes become 3-Error and a
 * blank error source becomes None Logged, so every stored entry carries both.
 */
using ZALNETIA.Core.Contracts.Manager;
using welvoDor.Host.Security.Interfaces;
using welvoDor.Service.Contracts;
using welvoDor.Service.Entity.DTO.DbLog;
using welvoDor.Service.Profiler;
using System.Reflection;
using ZALNETIA.Common.Domain;
using System.IO;
using System;

namespace welvoDor.Service.Services
{
    public class DbLogService : SecureRequestServiceBase
    {
        private readonly IPerfLogsManager _perfLogsManager;
        private readonly IDbLogManager _dbLogManager;
        private readonly IDtoMapper _mapper;

        public DbLogService(IBasicAuthenticator basicAuthenticator, IContextProvider contextProvider, 
            IDbLogManager dbLogManager, IDtoMapper mapper, IPerfLogsManager perfLogsManager)
            : base(basicAuthenticator, contextProvider)
        {
            _dbLogManager = dbLogManager;
            _mapper = mapper;
            _perfLogsManager = perfLogsManager;
        }

        public DbLogs_AddResponse Any(DbLogs_Add request)
        {
            const string webMethodName = "DbLogs_Add";

            return ExecuteRequest(request, webMethodName,
                r =>
                {
                    var profiler = new Profiler.Profiler("Service.DbLogs_Add", r.AuthenticationData, _perfLogsManager);
                    profiler.Start();
                    try
                    {
                        DbLog dbLog = _mapper.MapFromSoapObject<Entity.DataObjects.DbLog, DbLog>(r.DbLog);
                        // Identity fields are taken from the authenticated request and overwrite
                        // whatever the mapped object held, so a client cannot log under another
                        // project or user.
                        dbLog.ProjectId = r.AuthenticationData.ProjId;
                        dbLog.UserId = r.AuthenticationData.UserId;
                        dbLog.AppCode = r.AuthenticationData.AppCode;
                        // The comparison is exact and case-sensitive, so a null code or one like
                        // "2-warn" falls through to 3-Error.
                        if (dbLog.SeverityCode != "1-Info" &&
                            dbLog.SeverityCode != "2-Warn" &&
                            dbLog.SeverityCode != "3-Error" &&
                            dbLog.SeverityCode != "4-Fatal")
                        {
                            dbLog.SeverityCode = "3-Error";
                        }
                        if (string.IsNullOrWhiteSpace(dbLog.ErrorSource))
                        {
                            dbLog.ErrorSource = "None Logged";
                        }
                        // The version is read from the executing assembly on every call rather
                        // than cached.
                        dbLog.Version = GetVersion();
                        _dbLogManager.Add(dbLog);

                    }
                    finally
                    {
                        // Runs even when mapping or Add throws; the exception still propagates to
                        // ExecuteRequest after timing is recorded.
                        profiler.Finish();
                    }
                    return new DbLogs_AddResponse();
                });
        }

        private string GetVersion()
        {
            Assembly asm = Assembly.GetExecutingAssembly();
            FileInfo fileInfo = new FileInfo(asm.Location);
            DateTime buildDate = fileInfo.LastWriteTime;

            Version v = asm.GetName().Version;
            string qVersion = $"{v.Major}.{v.Minor}.{v.Revision} {buildDate}";

            return qVersion;
        }
    }
}
