/*
 * Times one service operation and stores the result as a single performance-log entry tagged with
 * the caller's user, app code and project. Start must come before Finish, because Finish stamps
 * the end time and writes the record at once.
 */
using System;
using welvoDor.Service.Entity.Common.DataObjects;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;

namespace welvoDor.Service.Profiler
{
    public class Profiler
    {
        private readonly string _methodName;
        private readonly AuthenticationData _authenticationData;
        private readonly IPerfLogsManager _perfLogsManager;

        private DateTime _beginTask;
        private DateTime _endTask;

        public Profiler(string methodName, AuthenticationData authenticationData, IPerfLogsManager perfLogsManager)
        {
            _methodName = methodName;
            _authenticationData = authenticationData;
            _perfLogsManager = perfLogsManager;
        }

        public void Start()
        {
            _beginTask = DateTime.Now;
        }
        
        public void Finish()
        {
            _endTask = DateTime.Now;
            PerformanceLog();
        }

        private void PerformanceLog()
        {
            // Ticks divided by ticks per second give fractional seconds, so 15,000,000 ticks is
            // 1.5 s; both time stamps come from the wall clock via DateTime.Now.
            double elapsedTime = _endTask.Subtract(_beginTask).Ticks;
            elapsedTime = elapsedTime / TimeSpan.TicksPerSecond;

            // Each record covers exactly one call, so the average and the total are the same
            // value.
            var perfLog = new PerfLogs
            {
                UpdateUserId = _authenticationData.UserId,
                AppCode = _authenticationData.AppCode,
                ProjectId = _authenticationData.ProjId,
                Task = _methodName,
                NbrInstances = 1,
                AvgResponseInSecs = elapsedTime,
                TotResponseInSecs = elapsedTime
            };

            _perfLogsManager.Add(perfLog);
        }
    }
}
