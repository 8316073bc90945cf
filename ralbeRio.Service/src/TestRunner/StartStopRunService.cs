/*
 * Starts, stops or resets the time of a test run, chosen by its run id and project id, through
 * three POST handlers. Each handler wraps its work in the base class's ExecuteRequest and checks
 * View access on Test. It then passes both ids to the matching test run manager method. Only the
 * security provider and the manager are kept here, and the other injected contexts go to the base
 * constructor.
 */
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using ServiceStack;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.TestRunner;

namespace ralbeRio.Service.TestRunner
{
    public class StartStopRunService : SecureRequestServiceBase
    {
        private readonly ISecurityProvider _securityProvider;
        private readonly ITestRunManager _testRunManager;

        public StartStopRunService(ISecurityByRequestProvider securityByRequestProvider,
            ISecurityProvider securityProvider,
            ITestRunManager testRunManager,
            ZALNETIA.Common.Contracts.ILorbevelRequestContext requestContext, 
            INotificationSendContext notificationSendContext, 
            IQacServiceCache qacServiceCache,
            ICachingContext cachingContext)
            :base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext)
        {
            _securityProvider = securityProvider;
            _testRunManager = testRunManager;
        }

        #region StartRun

        public void Post(StartRunPostRequest request)
        {
            // The lambda's parameter r is never used; the ids are read from the captured request
            // instead.
            ExecuteRequest(request, r =>
            {
                var testRunId = request.TestRunId;
                var projectId = request.ProjectId;

                // The access check runs before the manager call, and start, stop and reset all ask
                // for View access on Test.
                _securityProvider.CheckAccess<Test>(AccessType.View);

                _testRunManager.StartRun(testRunId, projectId);
            });
        }

        #endregion

        #region StopRun

        public void Post(StopRunPostRequest request)
        {
            ExecuteRequest(request, r =>
            {
                var testRunId = request.TestRunId;
                var projectId = request.ProjectId;

                _securityProvider.CheckAccess<Test>(AccessType.View);

                // Stop takes the same id pair as start.
                _testRunManager.StopRun(testRunId, projectId);
            });
        }

        #endregion

        #region ResetTime

        public void Post(ResetTimePostRequest request)
        {
            ExecuteRequest(request, r =>
            {
                var testRunId = request.TestRunId;
                var projectId = request.ProjectId;

                _securityProvider.CheckAccess<Test>(AccessType.View);

                // Reset also takes the run id and project id, in that order.
                _testRunManager.ResetTime(testRunId, projectId);
            });
        }

        #endregion
    }
}
