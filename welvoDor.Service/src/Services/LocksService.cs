/*
 * Answers a lock check for an authenticated caller through ExecuteRequest and times it with a
 * Profiler named after the web method. Whatever the request contains, the result is always false.
 * The profiler is finished in a finally block after the response is built.
 */
using System;
using ZALNETIA.Core.Contracts.Manager;
using welvoDor.Host.Security.Interfaces;
using welvoDor.Service.Contracts;
using welvoDor.Service.Entity.DTO.Locks;
using welvoDor.Service.Profiler;

namespace welvoDor.Service.Services
{
    [Obsolete]
    public class LocksService : SecureRequestServiceBase
    {
        private readonly IPerfLogsManager _perfLogsManager;

        public LocksService(IBasicAuthenticator basicAuthenticator, IContextProvider contextProvider,
            IPerfLogsManager perfLogsManager)
            : base(basicAuthenticator, contextProvider)
        {
            _perfLogsManager = perfLogsManager;
        }

        public Locks_CheckLockResponse Any(Locks_CheckLock request)
        {
            const string webMethodName = "Locks_CheckLock";

            return ExecuteRequest(request, webMethodName,
                r =>
                {
                    // The formatted name is Service.Locks_CheckLock, the same pattern the other
                    // services write as literals.
                    var profiler = new Profiler.Profiler(string.Format("Service.{0}", webMethodName), r.AuthenticationData, _perfLogsManager);
                    profiler.Start();
                    try
                    {
                        return new Locks_CheckLockResponse { Result = false };
                    }
                    finally
                    {
                        profiler.Finish();
                    }
                });
        }
    }
}
