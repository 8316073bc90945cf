/*
 * Polls the login repository every ten seconds on a long-running background task, ending sessions
 * whose logins have expired and reacting to logins that were closed since the previous pass. Start
 * seeds a high-water mark from the newest DateLogout, then each pass reads logouts newer than that
 * mark plus expired logins, moves the mark forward, hands each batch to its processing method and
 * calls SendQueuedNotifications when either batch was non-empty. Both processing methods remove
 * the matching session from the shared cache client and send one notification per allowed project
 * of that session. Start may be called again to replace the running loop, and Dispose cancels it.
 */
using ZALNETIA.Common;
using ZALNETIA.Common.Auth;
using ZALNETIA.Common.Constants;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Repository;
using ServiceStack.CacheAccess;
using ServiceStack.ServiceInterface;
using ServiceStack.ServiceInterface.Auth;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Text.RegularExpressions;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.BackgroundTasks
{
    /// <summary>
    /// Owns a single cancellation source at a time, and the loop only observes its token between
    /// passes, so a cancel takes effect after the current pass or the current ten-second wait.
    /// </summary>
    public class PersonLoginsTask : IDisposable
    {
        private readonly IPersonLoginRepository _personLoginRepository;
        private readonly ICacheClient _cacheClient;
        private readonly INotificationSender _notificationSender;
        private readonly Common.Contracts.ILogger _logger;

        /// <summary>
        /// Replaced on every Start, with the previous source cancelled first, so only the newest
        /// loop keeps polling.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;

        public PersonLoginsTask(Common.Contracts.ILogManager logManager, IPersonLoginRepository personLoginRepository, ICacheClient cacheClient, INotificationSender notificationSender)
        {
            _personLoginRepository = personLoginRepository;
            _cacheClient = cacheClient;
            _notificationSender = notificationSender;

            _logger = logManager.GetLogger("PersonLoginsTask");
        }

        public void Start()
        {
            _cancellationTokenSource?.Cancel();
            _cancellationTokenSource = new CancellationTokenSource();
            // The token is captured in a local so that each loop keeps watching its own source
            // even after a later Start overwrites the field.
            var token = _cancellationTokenSource.Token;
            _logger.Debug("Starting task");
            Task.Factory.StartNew(() =>
            {
                // Falls back to the current UTC time when no logged-out row exists or the seed
                // query throws, so logouts from before startup are not processed.
                var lastCheck = DateTime.UtcNow;
                try
                {
                    // Requests one row sorted by DateLogout descending and fetches only that
                    // field, which yields the most recent logout time.
                    lastCheck = _personLoginRepository.GetCollection(x => x.DateLogout != null,
                        new PagingParams { Limit = 1, Offset = 0 }, new List<ISortingParams<PersonLogin>>
                        {
                            new SortingParams<PersonLogin>
                        {
                            Ascending = false,
                            Key = x => x.DateLogout
                        }
                        }, new List<IFieldParam<PersonLogin>>
                    {
                            new FieldParam<PersonLogin>
                            {
                                Field = x => x.DateLogout
                            }
                        }).FirstOrDefault()?.DateLogout ?? lastCheck;
                }
                catch (Exception)
                {
                }
                while (!token.IsCancellationRequested)
                {
                    // An exception is logged and the loop carries on with the next pass.
                    try
                    {
                        // The comparison is strict, so a row whose DateLogout equals the mark is
                        // not fetched again on later passes.
                        var loggedOutPersons = _personLoginRepository.GetCollection(
                            x => x.DateLogout > lastCheck).ToList();
                        var expiredLogins = _personLoginRepository.GetExpiredPersonLogins(100);
                        // The mark becomes the newest DateLogout in this batch; for example, rows
                        // at 10:00:05 and 10:00:08 set it to 10:00:08. It is moved before
                        // processing, so rows from a pass that throws later are not fetched again.
                        lastCheck = loggedOutPersons.Any()
                            ? loggedOutPersons.Max(x => x.DateLogout) ?? DateTime.UtcNow
                            : lastCheck;

                        // Rows closed with the idle-timeout reason are skipped by
                        // ProcessLoggedOutPersons, so expired logins are notified only through
                        // this branch.
                        if (expiredLogins.Any())
                        {
                            ProcessExpiredLogins(expiredLogins);
                        }

                        if (loggedOutPersons.Any())
                        {
                            ProcessLoggedOutPersons(loggedOutPersons);
                        }

                        if (expiredLogins.Any() || loggedOutPersons.Any())
                        {
                            _notificationSender.SendQueuedNotifications();
                        }

                        if (token.IsCancellationRequested)
                        {
                            break;
                        }
                    }
                    catch (Exception ex)
                    {
                        _logger.Debug("Polling pass failed: " + ex.Message);
                    }
                    finally
                    {
                        // The wait is skipped once cancelled so the loop can exit. It also follows
                        // a failed pass, which paces retries at ten seconds.
                        if (!token.IsCancellationRequested)
                        {
                            Thread.Sleep(TimeSpan.FromSeconds(10));
                        }
                    }
                }
            }, token, TaskCreationOptions.LongRunning, TaskScheduler.Default);
        }

        /// <summary>
        /// Invalidates each expired login with the idle-timeout reason. If the session is still
        /// cached as a QacAuthSession, it removes the session and sends that reason to every
        /// allowed project. Sessions that are missing from the cache or have another type get no
        /// notification.
        /// </summary>
        private void ProcessExpiredLogins(List<ExpiredPersonLogin> expiredLogins)
        {
            foreach (var expiredLogin in expiredLogins)
            {
                // The same literal is compared in ProcessLoggedOutPersons, which is how rows
                // closed here are kept out of that path.
                const string loggedOutBy = "SessionIdleTimeout";
                _personLoginRepository.InvalidatePersonLogin(expiredLogin.PersonLoginId, loggedOutBy);
                if (!string.IsNullOrWhiteSpace(expiredLogin.SessionId))
                {
                    var sessionKey = SessionFeature.GetSessionKey(expiredLogin.SessionId);
                    var authSession = _cacheClient.Get<IAuthSession>(sessionKey) as QacAuthSession;
                    if (authSession != null)
                    {
                        _cacheClient.Remove(sessionKey);

                        if (authSession.RequestContext?.AllowedProjects?.Any() ?? false)
                        {
                            foreach (var project in authSession.RequestContext.AllowedProjects)
                            {
                                _notificationSender.SendNotification(project.ProjectId,
                                    EntityCode.Person.ToString(),
                                    expiredLogin.UserId, loggedOutBy, null, null, false);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles logins closed outside this task and skips rows with no session id or with the
        /// idle-timeout reason.
        /// </summary>
        private void ProcessLoggedOutPersons(List<PersonLogin> loggedOutPersons)
        {
            foreach (var personLogin in loggedOutPersons)
            {
                if (!string.IsNullOrWhiteSpace(personLogin.SessionId) &&
                    !string.Equals(personLogin.LoggedOutBy, "SessionIdleTimeout",
                        StringComparison.CurrentCultureIgnoreCase))
                {
                    var sessionKey = SessionFeature.GetSessionKey(personLogin.SessionId);
                    var authSession = _cacheClient.Get<IAuthSession>(sessionKey);
                    // The cached session is removed only when it has a selected department and the
                    // user has no open login (DateLogout null) under the same session id, so a
                    // session still in use by a newer login is kept.
                    if (authSession is QacAuthSession && ((QacAuthSession)authSession).IsDepartmentSelected &&
                        _personLoginRepository.Count(x => x.DateLogout == null && x.UserId == personLogin.UserId
                                                          && x.SessionId == authSession.Id) == 0)
                    {
                        _cacheClient.Remove(sessionKey);
                        // Null becomes empty, so the comparisons below never receive null.
                        var loggedOutBy = personLogin.LoggedOutBy?.Trim() ?? string.Empty;

                        string loggedOutById = null;
                        // The checks below override one another in order. A value of "timeout"
                        // gives LogOutTimeOut. A value equal to the session's own user name gives
                        // LogOutAnotherMachine, even after a timeout match. Otherwise a value
                        // shaped like "abc, def" gives LogOutBy and is passed on as loggedOutById.
                        var notificationCode = "LogOut";
                        if (string.Equals(loggedOutBy, "timeout", StringComparison.CurrentCultureIgnoreCase))
                        {
                            notificationCode = "LogOutTimeOut";
                        }

                        if (string.Equals(((QacAuthSession)authSession).RequestContext?.UserName?.Trim(),
                            loggedOutBy, StringComparison.CurrentCultureIgnoreCase))
                        {
                            notificationCode = "LogOutAnotherMachine";
                        }
                        else if (Regex.IsMatch(loggedOutBy, @"\w+, \w+", RegexOptions.IgnoreCase))
                        {
                            notificationCode = "LogOutBy";
                            loggedOutById = loggedOutBy;
                        }

                        if (((QacAuthSession)authSession).RequestContext?.AllowedProjects?.Any() ?? false)
                        {
                            foreach (var project in ((QacAuthSession)authSession).RequestContext.AllowedProjects)
                            {
                                // A null UserId is sent as 0.
                                _notificationSender.SendNotification(project.ProjectId,
                                    EntityCode.Person.ToString(),
                                    personLogin.UserId ?? 0, notificationCode, loggedOutById, null, false);
                            }
                        }
                    }
                }
            }
        }

        public void Dispose()
        {
            _cancellationTokenSource?.Cancel();
        }
    }
}
