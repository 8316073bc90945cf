/*
 * Runs the test-schedule job. A SimpleInjector container built for each call gets
 * JobBootstrapper.Init's registrations plus TestSchedulesProcessor, the job itself as INLogger and
 * an IContextProvider; it is verified and then resolves the processor inside a thread scope.
 * Exceptions from setup or processing are logged and swallowed, and LogStop runs in every case.
 */
using BatchJobs.Common.Interfaces;
using BatchJobs.Interfaces;
using Bootstrapper;
using qacServiceManager.Logger;
using qacServiceManager.Logger.Inteface;
using System;
using System.Threading;
using SimpleInjector;
using SimpleInjector.Lifestyles;

namespace BatchJobs
{
    public class ProcessTestSchedulesJob : NewLogger, IProcessTestSchedules
    {
        #region IProcessTestSchedules implementation

        public void ProcessTestSchedules(CancellationToken cancellationToken, string appCode, string connectionString, bool isDebug = false)
        {
            LogStart();
            try
            {
                using (var bootstrapper = new Container())
                {
                    JobBootstrapper.Init(bootstrapper, appCode, connectionString);

                    bootstrapper.Register<TestSchedulesProcessor>(new ThreadScopedLifestyle());

                    bootstrapper.Register(() => { return (INLogger)this; }, new ThreadScopedLifestyle());

                    bootstrapper.Register<IContextProvider, Common.ContextProvider>(new ThreadScopedLifestyle());

                    // Verify builds every registration up front, so a missing dependency surfaces
                    // here as an exception, which the catch below logs.
                    bootstrapper.Verify();

                    // Resolution must happen inside this scope, and the scoped instances end when
                    // it is disposed.
                    using (ThreadScopedLifestyle.BeginScope(bootstrapper))
                    {
                        var testSchedulesProcessor = bootstrapper.GetInstance<TestSchedulesProcessor>();
                        testSchedulesProcessor.ProcessTestSchedules(cancellationToken, appCode, connectionString);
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

        #endregion
    }
}
