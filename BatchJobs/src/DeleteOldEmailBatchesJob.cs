/*
 * Deletes email batches older than a given number of months, six by default, through a repository
 * resolved from a container built for each call. Errors are logged rather than thrown, and start
 * and stop are always logged.
 */
using BatchJobs.Interfaces;
using BatchJobs;
using qacServiceManager.Logger;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository;
using SimpleInjector;
using SimpleInjector.Lifestyles;
using System;
using System.Threading;

namespace BatchJobs
{
    public class DeleteOldEmailBatchesJob : NewLogger, IDeleteOldEmailBatches, IJob
    {
        public void DeleteOldEmailBatches(CancellationToken cancellationToken, string appCode, string connectionString, int oldestThanInMonths = 6)
        {
            LogStart();
            try
            {
                using (var container = new Container())
                {
                    Bootstrapper.JobBootstrapper.Init(container, appCode, connectionString);
                    // No registrations are added here; the repository comes from what
                    // JobBootstrapper.Init registers.
                    container.Verify();

                    using (ThreadScopedLifestyle.BeginScope(container))
                    {
                        var emailBatchRepository = container.GetInstance<IEmailBatchRepository>();

                        LogDebug("The DeleteOldEmailBatches job has started. AppCode: {0}, OldestThanInMonths: {1}, ConnectionString: {2}.",
                                 appCode, oldestThanInMonths, connectionString.ClearConnectionString());
                        // The procedure name is only logged; the repository call below performs
                        // the deletion.
                        LogDebug("Executing the '{0}' procedure...", "sp_DeleteEmailBatchesOld");

                        emailBatchRepository.DeleteOldEmailBatches(oldestThanInMonths);
                    }
                }
            }
            catch (Exception ex)
            {
                LogError(ex);
            }
            finally
            {
                LogStop();
            }
        }
    }
}
