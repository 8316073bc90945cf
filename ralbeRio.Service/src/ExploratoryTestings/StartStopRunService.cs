/*
 * Exposes exploratory-test run control as request endpoints: start a run, stop it, reset its time,
 * and finish the test. Each endpoint runs inside the base class's ExecuteRequest and passes the
 * request's ids to the exploratory test manager. The start, stop and reset calls send both the
 * test Id and the ProjectId and return nothing. Finish sends only the Id.
 */
namespace ralbeRio.Service.ExploratoryTestings
{
    using ZALNETIA.Common.Contracts;
    using ZALNETIA.Core.Contracts.Business;
    using ZALNETIA.Core.Contracts.Caching;
    using ZALNETIA.Core.Contracts.Manager;
    using ralbeRio.Service.Contracts;
    using ralbeRio.Service.Entity.ExploratoryTesting;

    public class StartStopRunService : SecureRequestServiceBase
    {
        private readonly IExploratoryTestManager _exploratoryTestManager;

        public StartStopRunService(
            ISecurityByRequestProvider securityByRequestProvider,
            ILorbevelRequestContext requestContext,
            INotificationSendContext notificationSendContext,
            IExploratoryTestManager exploratoryTestManager,
            IQacServiceCache qacServiceCache,
            ICachingContext cachingContext)
            : base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext)
        {
            _exploratoryTestManager = exploratoryTestManager;
        }

        public void Post(ExploratoryStartRunPostRequest request)
        {
            ExecuteRequest(request, r => { _exploratoryTestManager.StartRun(r.Id, r.ProjectId); });
        }

        public void Post(ExploratoryStopRunPostRequest request)
        {
            ExecuteRequest(request, r => { _exploratoryTestManager.StopRun(r.Id, r.ProjectId); });
        }

        public void Post(ExploratoryResetTimePostRequest request)
        {
            ExecuteRequest(request, r => { _exploratoryTestManager.ResetTime(r.Id, r.ProjectId); });
        }

        public ExploratoryTestFinishResponse Post(ExploratoryTestFinishPostRequest request)
        {
            // The value returned by the manager's Finish is wrapped as TestId in the response, and
            // this is the only run-control call that returns data.
            return ExecuteRequest(request, r => { return new ExploratoryTestFinishResponse { TestId = _exploratoryTestManager.Finish(r.Id) }; });
        }
    }
}
