/*
 * Records one client-reported performance measurement. The PerfLogs_Add request's begin and end
 * times become a single PerfLogs row, stamped with the caller's app, project and user from the
 * authentication data, and stored through IPerfLogsManager. The work runs inside ExecuteRequest
 * from SecureRequestServiceBase. The handler itself is timed by a Profiler that is started first
 * and finished in a finally block.
 */
using System;
using ServiceStack;
using ServiceStack.ServiceInterface;
using welvoDor.Host.Security.Interfaces;
using welvoDor.Service.Contracts;
using welvoDor.Service.Entity.DTO.PerfLog;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Common.Domain;
using welvoDor.Service.Profiler;

namespace welvoDor.Service.Services
{
    public class PerfLogService : SecureRequestServiceBase
    {
        private readonly IPerfLogsManager _perfLogsManager;
        private readonly IDtoMapper _mapper;
        public PerfLogService(IBasicAuthenticator basicAuthenticator, IContextProvider contextProvider, IDtoMapper mapper, IPerfLogsManager perfLogsManager)
            : base(basicAuthenticator, contextProvider)
        {
            _perfLogsManager = perfLogsManager;
            _mapper = mapper;
        }


        public PerfLogs_AddResponse Any(PerfLogs_Add request)
        {
            const string webMethodName = "PerfLogs_Add";

            return ExecuteRequest(request, webMethodName, r =>
            {
                var profiler = new Profiler.Profiler("Service.PerfLogs_Add", r.AuthenticationData, _perfLogsManager);
                profiler.Start();
                try
                {
                    // Duration in seconds, so a 2.5-second span sets both total and average below
                    // to 2.5, because the row counts exactly one instance; a negative span, where
                    // EndDateTime precedes BeginDateTime, is stored unchanged.
                    var timeSeconds = (r.PerfLog.EndDateTime - r.PerfLog.BeginDateTime).TotalSeconds;
                    var perfLog = new PerfLogs()
                        {
                            Task = r.PerfLog.Task,
                            AppCode = r.AuthenticationData.AppCode,
                            ProjectId = r.AuthenticationData.ProjId,
                            DateCreated = DateTime.Now,
                            UpdateUserId = r.AuthenticationData.UserId, 
                            NbrInstances = 1, 
                            TotResponseInSecs = timeSeconds,
                            AvgResponseInSecs = timeSeconds
                        };
                    _perfLogsManager.Add(perfLog);

                    return new PerfLogs_AddResponse();
                }
                finally
                {
                    // Runs even when building or adding the row throws, so the profiler is always
                    // finished.
                    profiler.Finish();
                }
            });
        }
    }
}
