/*
 * Blocks the caller until a count query on the connect store succeeds or about fifteen minutes
 * pass, retrying roughly every fifteen seconds. A static flag, guarded by a static lock, is shared
 * by all instances, so after one success every later call returns at once, and concurrent callers
 * wait on the lock while one thread polls.
 */
using System;
using System.Threading;
using evsaRio.Contracts;
using ZALNETIA.Core.Contracts.Manager;
using System.Linq.Expressions;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Common.Contracts;

namespace evsaRio
{
    public class DbChecker : IDbChecker
    {
        private readonly IConnectManager _connectManager;
        private readonly ILogger _logger;
        private static Boolean _dbIsReady = false;

        public DbChecker(IConnectManager connectManager, ILogManager logManager)
        {
            _connectManager = connectManager;
            _logger = logManager.GetLogger("DbChecker");
        }
        
        private static readonly object WaitUntilDbIsReadyLocker = new object();
        public void WaitUntilDbIsReady()
        {
            lock (WaitUntilDbIsReadyLocker)
            {
                if (_dbIsReady)
                    return;

                var timeOut = DateTime.Now + TimeSpan.FromMinutes(15);
                int connectAttempt = 0;

                while (DateTime.Now < timeOut)
                {
                    var connectAttemptDateTime = DateTime.Now;

                    try
                    {
                        connectAttempt++;
                        var count = _connectManager.Count();
                        _logger.Trace("Found {0} connects in DB.", count);
                        _dbIsReady = true;
                        break;
                    }
                    catch (Exception e)
                    {
                        // Only the first failure logs the full exception; later ones log the
                        // attempt count alone so repeated failures stay short in the log.
                        if (connectAttempt == 1)
                            _logger.Error(e, "Database error. Trying to reconnect. Connect attempts: " + connectAttempt);
                        else
                            _logger.Error("Database error. Trying to reconnect. Connect attempts: " + connectAttempt);
                    }

                    // Sleeps whatever remains of a 15 s slot measured from the start of the
                    // attempt, capped at 15 s; an attempt that took 3 s leads to a 12 s sleep.
                    var msecToSleep = (int) Math.Min(Math.Abs(connectAttemptDateTime.AddMilliseconds(15000).Subtract(DateTime.Now).TotalMilliseconds), 15000);
                    if (msecToSleep > 0)
                        Thread.Sleep(msecToSleep);
                }

                if (_dbIsReady)
                {
                    _logger.Trace("Connected to database.");
                    // More than one attempt means the first one failed, so the database may only
                    // just have come up; the extra 10 s pause gives it time to finish being
                    // created.
                    if (connectAttempt > 1)
                    {
                        _logger.Trace("Waiting for extra {0} msec for case DB is still being created and is not completly ready.", 10000);
                        Thread.Sleep(10000);
                    }

                }
                else
                {
                    // Failure is only logged and the method returns normally, so callers cannot
                    // tell from the call alone that the database is unreachable.
                    _logger.Trace("Could not connect to database. Connect attempts: " + connectAttempt);
                }
            }
        }
    }
}
