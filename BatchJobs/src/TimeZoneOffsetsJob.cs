/*
 * Entry point that runs TimeZoneOffsets in its own dependency-injection container. It builds the
 * container for the given app code and connection string and registers TimeZoneOffsets, plus this
 * job as the INLogger, so the component logs through this job. The container is verified, and the
 * component is resolved inside a thread scope, which its thread-scoped registrations need. Any
 * exception is logged, and the start and stop of the job are always logged.
 */
using System;
using System.Threading;
using Bootstrapper;
using BatchJobs.Interfaces;
using qacServiceManager.Logger;
using qacServiceManager.Logger.Inteface;
using SimpleInjector;
using SimpleInjector.Lifestyles;

namespace BatchJobs
{
    public class TimeZoneOffsetsJob : NewLogger, ITimeZoneOffsets, IJob
    {
        public void FixOffsets(CancellationToken cancellationToken, string appCode, string connectionString)
        {
            LogStart();

            try
            {
                using (var container = new Container())
                {
                    JobBootstrapper.Init(container, appCode, connectionString);
                    container.Register<TimeZoneOffsets>(new ThreadScopedLifestyle());
                    container.Register(() => (INLogger)this, new ThreadScopedLifestyle());
                    container.Verify();

                    using (ThreadScopedLifestyle.BeginScope(container))
                    {
                        var timeZoneOffsets = container.GetInstance<TimeZoneOffsets>();
                        timeZoneOffsets.FixOffsets(cancellationToken);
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
