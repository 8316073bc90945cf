/*
 * Keeps a preferences cache current by polling a repository every ten seconds for preference
 * changes newer than a moving timestamp, invalidating each changed user, project and department
 * combination on a long-running background task. Start skips all of this when the caching expiry
 * setting is zero or negative. Otherwise it cancels any loop an earlier Start began and gives the
 * new loop its own cancellation source, which Dispose cancels. The loop first seeds its timestamp
 * from the latest stored preference update rather than from the current time.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Caching.Specific;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.BackgroundTasks
{
    public class PreferencesInvalidationTask : IDisposable
    {
        private readonly IPreferenceRepository _preferenceRepository;
        private readonly IPreferencesCache _preferencesCache;
        private readonly IGlobalSettingsProvider _globalSettingsProvider;
        private readonly ILogger _logger;

        /// <summary>
        /// Belongs to the most recently started loop; null until a Start passes the expiry check,
        /// and Dispose on a null source does nothing.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;
        #region Constructors

        public PreferencesInvalidationTask(IPreferenceRepository preferenceRepository,
                                           IPreferencesCache preferencesCache,
                                           ILogManager logManager,
                                           IGlobalSettingsProvider globalSettingsProvider)
        {
            _preferenceRepository = preferenceRepository;
            _preferencesCache = preferencesCache;
            _globalSettingsProvider = globalSettingsProvider;
            _logger = logManager.GetLogger("PreferencesInvalidationTask");
        }

        #endregion

        #region Public Methods

        public void Start()
        {
            if (_globalSettingsProvider.CachingSettings.Expiry <= 0)
            {
                _logger.Debug($"CachingSettings.Expiry is 0 or less. Exiting.");
                return;
            }

            _cancellationTokenSource?.Cancel();
            _cancellationTokenSource = new CancellationTokenSource();
            CancellationToken token = _cancellationTokenSource.Token;

            _logger.Debug($"Starting task");

            Task.Factory.StartNew(() =>
            {
                // UtcNow is only the fallback; the Max call below replaces it, and if that call
                // throws, polling starts from the moment the loop began.
                var lastPreferenceUpdate = DateTime.UtcNow;

                // find last preference update time
                try
                {
                    lastPreferenceUpdate = _preferenceRepository.Max(x => x.DateUpdated);
                }
                catch (Exception)
                {
                    // nothing we can find, using 'now'
                }

                // The loop has no condition of its own; it ends only through the cancellation
                // checks after a poll, whether the poll succeeded or failed.
                while (true)
                {
                    try
                    {
                        var updatedPreferences = _preferenceRepository.SpGetLastPreferenceUpdates(lastPreferenceUpdate).ToList();

                        if (updatedPreferences.Any())
                            lastPreferenceUpdate = updatedPreferences.Max(x => x.DateUpdate);

                        foreach (LastPreferenceUpdate preference in updatedPreferences)
                        {
                            _logger.Debug($"Invalidating preferences user{preference.UserId ?? 0} project{preference.ProjId ?? 0} dept{preference.DeptId?.ToString() ?? "NULL"}");
                            // A missing user or project ID is passed as 0, while a missing
                            // department stays null, matching the log line above, which prints
                            // NULL for it.
                            _preferencesCache.Invalidate(preference.UserId ?? 0, preference.ProjId ?? 0, preference.DeptId);
                        }

                        if (token.IsCancellationRequested)
                            break;
                    }
                    catch (Exception ex)
                    {
                        _logger.Debug($"Preference invalidation poll failed: {ex}");

                        // Checking here too lets a loop cancelled during a failing poll stop
                        // without the ten-second sleep.
                        if (token.IsCancellationRequested)
                            break;
                    }
                    finally
                    {
                        // The sleep sits in finally so a failing query still waits ten seconds
                        // instead of spinning; an exception is logged and the loop carries on.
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

        #endregion
    }
}
