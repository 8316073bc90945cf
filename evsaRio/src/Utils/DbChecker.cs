/*
 * Blocks until a simple query against the connects store succeeds, retrying for up to 15 minutes.
 * The static flag and lock are shared by all instances, so concurrent callers wait behind the
 * first one, and after one call has succeeded every later call returns at once. After a timeout
 * the method returns without throwing and leaves the flag false, so the next call starts a new
 * 15-minute round.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Manager;
using evsaRio.Contracts;
using System;
using System.Linq;

namespace evsaRio.Utils
{
    public class DbChecker : IDbChecker
    {
        private readonly IConnectManager _connectManager;
        private readonly ILogger _logger;
        private static bool _dbIsReady = false;
        private static readonly object WaitUntilDbIsReadyLocker = new object();

        public DbChecker(IConnectManager connectManager, ILogManager logManager)
        {
            _connectManager = connectManager;
            _logger = logManager.GetLogger("DbChecker");
        }

        public void WaitUntilDbIsReady()
        {
            lock (WaitUntilDbIsReadyLocker)
            {
                if (_dbIsReady)
                {
                    return;
                }

                const int waitTimeoutMs = 15000;
                var timeout = DateTime.Now + TimeSpan.FromMinutes(15);

                int connectCounter = 0;

                while (DateTime.Now < timeout)
                {
                    var startTime = DateTime.Now;
                    try
                    {
                        connectCounter++;
                        // Any successful read counts as ready; the count is only logged.
                        var count = _connectManager.GetCollectionBasicWithInstances(c => c.IsActive).Count(c => c.Integration != null && c.Integration.IsActive);
                        _logger.Trace("Found {0} active connects in DB.", count);
                        _dbIsReady = true;
                        break;
                    }
                    catch (Exception e)
                    {
                        // Only the first failure logs the full exception; later failures log just
                        // the attempt number.
                        if (connectCounter == 1)
                        {
                            _logger.Error(e, "Database error. Trying to reconnect. Connect attempts: " + connectCounter);
                        }
                        else
                        {
                            _logger.Error("Database error. Trying to reconnect. Connect attempts: " + connectCounter);
                        }
                    }
                    // Spaces attempt starts about 15 seconds apart: an attempt that took 4 seconds
                    // is followed by an 11-second sleep.
                    var sleepTime = (int)Math.Min(Math.Abs((startTime.AddMilliseconds(waitTimeoutMs) - DateTime.Now).TotalMilliseconds), waitTimeoutMs);
                    if (sleepTime > 0)
                    {
                        System.Threading.Thread.Sleep(sleepTime);
                    }
                }

                if (_dbIsReady)
                {
                    _logger.Trace("Connected to database.");

                    //If we needed more than one attempt, wait extra 10 seconds
                    //Case db is still being created and is not completly ready
                    if (connectCounter > 1)
                    {
                        _logger.Trace("Waiting for extra {0} msec for case DB is still being created and is not completly ready.", 10000);
                        System.Threading.Thread.Sleep(10000);
                    }
                }
                else
                {
                    _logger.Trace("Could not connect to database. Connect attempts: " + connectCounter);
                }
            }
        }
    }
}
