/*
 * Polls a repository every ten seconds for entities updated after a moving timestamp and
 * invalidates a cache entry for each returned row, on a long-running background task. Start does
 * nothing when the caching expiry setting is zero or negative. Otherwise it cancels any loop an
 * earlier Start began and launches a new one bound to a fresh cancellation source, which Dispose
 * cancels.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.BackgroundTasks
{
    public class CacheInvalidationTask : IDisposable
    {
        private readonly IEntityLastUpdateRepository _entityLastUpdateRepository;
        private readonly IQacRepositoryCache _qacRepositoryCache;
        private readonly IGlobalSettingsProvider _globalSettingsProvider;
        private readonly ILogger _logger;
        /// <summary>
        /// Belongs to the most recently started loop; null until the first Start that passes the
        /// expiry check.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;

        public CacheInvalidationTask(IEntityLastUpdateRepository entityLastUpdateRepository,
            IQacRepositoryCache qacRepositoryCache,
            ILogManager logManager,
            IGlobalSettingsProvider globalSettingsProvider)
        {
            _entityLastUpdateRepository = entityLastUpdateRepository;
            _qacRepositoryCache = qacRepositoryCache;
            _globalSettingsProvider = globalSettingsProvider;
            _logger = logManager.GetLogger("CacheInvalidationTask");
        }

        public void Start()
        {
            if (_globalSettingsProvider.CachingSettings.Expiry <= 0)
            {
                _logger.Debug($"CachingSettings.Expiry is 0 or less. Exiting.");
                return;
            }

            // Cancelling the old source makes an earlier loop stop once its current poll or sleep
            // ends, so repeated Start calls overlap by at most about one ten-second wait.
            _cancellationTokenSource?.Cancel();
            _cancellationTokenSource = new CancellationTokenSource();
            CancellationToken token = _cancellationTokenSource.Token;

            _logger.Debug($"Starting task");

            // LongRunning asks the default scheduler for a dedicated thread, which suits a loop
            // that blocks in Thread.Sleep; the token only prevents the start if it is already
            // cancelled.
            Task.Factory.StartNew(() =>
            {
                var lastEntityUpdate = DateTimeOffset.UtcNow;
                while (!token.IsCancellationRequested)
                {
                    try
                    {
                        var newUpdates = _entityLastUpdateRepository.SpGetEntityLastUpdates(lastEntityUpdate).ToList();
                        // Moves the watermark to the newest DateUpdated returned: rows stamped
                        // t+5s and t+8s make the next poll pass t+8s, while an empty result leaves
                        // it unchanged.
                        if (newUpdates.Any())
                            lastEntityUpdate = newUpdates.Max(x => x.DateUpdated);

                        foreach (var entityInfo in newUpdates)
                        {
                            _logger.Debug($"Invalidating '{entityInfo.EntityCode}' in project '{entityInfo.ProjId}'. Last entity update: '{entityInfo.DateUpdated}'");
                            _qacRepositoryCache.Invalidate(entityInfo.EntityCode, entityInfo.ProjId, null);
                        }

                        // Breaking here skips the sleep in finally, so a cancelled loop ends
                        // without waiting ten more seconds.
                        if (token.IsCancellationRequested)
                            break;
                    }
                    catch (Exception ex)
                    {
                        // When the query throws, the watermark is untouched, so the next poll asks
                        // for the same range again.
                        _logger.Debug($"Polling entity updates failed: {ex}");
                    }
                    finally
                    {
                        // Sleeping in finally keeps a thrown exception from turning into a tight
                        // loop; the loop then polls again.
                        if (!token.IsCancellationRequested)
                            Thread.Sleep(TimeSpan.FromSeconds(10));
                    }
                }
            }, token, TaskCreationOptions.LongRunning, TaskScheduler.Default);
        }

        public void Dispose()
        {
            _cancellationTokenSource?.Cancel();
        }

    }
}
