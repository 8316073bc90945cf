using System;
using System.Threading;
using BatchJobs.Interfaces;
using BatchJobs.RemoveDeletedItems;
using Bootstrapper;
using qacServiceManager.Logger;
using qacServiceManager.Logger.Inteface;
using SimpleInjector;
using SimpleInjector.Lifestyles;

namespace BatchJobs
{
    /// <summary>
    /// Purges the defects and requirements deleted the given number of months ago and earlier, with their deleted notes,
    /// files, custom field values and history. Builds a per-run container that provides the remover and supplies this job
    /// as its logger.
    /// </summary>
    public class RemoveDeletedItemsJob : NewLogger, IRemoveDeletedItems, IJob
    {
        public void Start(CancellationToken cancellationToken, string appCode, string connectionString, int olderThanInMonths = 1)
        {
            LogStart();
            try
            {
                using (var container = new Container())
                {
                    JobBootstrapper.Init(container, appCode, connectionString);
                    container.Register<DeletedItemsRemover>(new ThreadScopedLifestyle());
                    container.Register<INLogger>(() => this, new ThreadScopedLifestyle());
                    container.Verify();

                    using (ThreadScopedLifestyle.BeginScope(container))
                    {
                        LogDebug("The RemoveDeletedItems job has started. AppCode: {0}, OlderThanInMonths: {1}, ConnectionString: {2}.",
                                 appCode, olderThanInMonths, connectionString.ClearConnectionString());

                        container.GetInstance<DeletedItemsRemover>().RemoveDeletedItems(cancellationToken, olderThanInMonths);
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
