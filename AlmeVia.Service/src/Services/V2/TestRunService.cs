/*
 * Exposes test runs over the request API: filtered and paged listing, lookup by id, creation,
 * restart, deletion, and status updates. Each method runs its work through the base class's
 * ExecuteRequest and returns domain runs mapped into ResponseTestRunSingle. Patch does the most
 * work: it normalises incoming status text, can refuse a pass or fail while results still lack an
 * actual result, writes the status, and then sends an update notification for one item of the run.
 */
namespace AlmeVia.Service.Services.V2
{
    using System;
    using System.Linq;
    using Entity.TestRuns;
    using ZALNETIA.Common;
    using ZALNETIA.Common.Contracts;
    using ZALNETIA.Core.Contracts.Manager;
    using AlmeVia.Service.Contracts;
    using ZALNETIA.Common.Constants;
    using ZALNETIA.Core.Contracts.Business;

    public class TestRunService : SecureRequestServiceBase
    {
        private readonly ITestRunManager _testRunManager;
        private readonly IPagingParamsFactory _pagingParamsFactory;
        private readonly IDtoMapper _mapper;
        private readonly ILorbevelRequestContext _requestContext;
        private readonly ISecurityProvider _securityProvider;
        private readonly IPreferenceManager _preferenceManager;
        private readonly ITestRunResultManager _testRunResultManager;
        private readonly ITestRunItemManager _testRunItemManager;
        private readonly INotificationSender _notificationSender;
        private readonly INotificationSendContext _notificationSendContext;

        public TestRunService(ISecurityByRequestProvider securityByRequestProvider,
            ITestRunManager testRunManager,
            IPagingParamsFactory pagingParamsFactory,
            IDtoMapper mapper,
            ILorbevelRequestContext requestContext,
            INotificationSendContext notificationSendContext,
            ISecurityProvider securityProvider,
            IPreferenceManager preferenceManager,
            ITestRunResultManager testRunResultManager,
            ITestRunItemManager testRunItemManager,
            INotificationSender notificationSender) : base(securityByRequestProvider, requestContext, notificationSendContext)
        {
            _testRunManager = testRunManager;
            _pagingParamsFactory = pagingParamsFactory;
            _mapper = mapper;
            _requestContext = requestContext;
            _securityProvider = securityProvider;
            _preferenceManager = preferenceManager;
            _testRunResultManager = testRunResultManager;
            _testRunItemManager = testRunItemManager;
            _notificationSender = notificationSender;
            _notificationSendContext = notificationSendContext;
        }

        public Entity.Common.CollectionResponseBase<ResponseTestRunSingle> Get(RequestTestRunGet request)
        {
            // The filter is parsed against the response type and then mapped to a domain
            // expression, so callers filter on response field names. With no Filter, the predicate
            // stays null.
            return ExecuteRequest(request, r =>
            {
                System.Linq.Expressions.Expression<Func<ZALNETIA.Common.Domain.TestRun, bool>> predicate = null;
                if (r.Filter != null)
                {
                    var responsePredicate = new ZALNETIA.Core.Business.ExpressionParser(new ZALNETIA.Core.Business.Lexer()).Parse<ResponseTestRunSingle>(r.Filter);
                    predicate = predicate.And(_mapper.MapExpression<ResponseTestRunSingle, ZALNETIA.Common.Domain.TestRun>(responsePredicate));
                }

                var pagingParams = _pagingParamsFactory.CreatePagingParam(r.Offset, r.Limit);
                var items = _testRunManager.GetCollection(predicate, pagingParams);
                // The count uses the same predicate as the page query, so the response can report
                // the total number of matches and not just the size of the page.
                var count = _testRunManager.Count(predicate);

                return _mapper.MapToResponse<ResponseTestRunSingle, ZALNETIA.Common.Domain.TestRun>(items, pagingParams, count);
            });
        }

        public ResponseTestRunSingle Get(RequestTestRunGetById request)
        {
            return ExecuteRequest(request, r =>
            {
                var entity = _testRunManager.Get(r.Id);

                return _mapper.MapToResponse<ResponseTestRunSingle, ZALNETIA.Common.Domain.TestRun>(entity);
            });
        }

        public ResponseTestRunSingle Post(RequestTestRunPost request)
        {
            return ExecuteRequest(request, r =>
            {
                // A null or empty parameter list both become null, so CreateRun never receives an
                // empty list.
                var parameters = r.Parameters?.Any() == true ? r.Parameters.Select(x => _mapper.MapFromRequest<ZALNETIA.Common.Domain.TestParams.TestParameterValue, Entity.TestRuns.TestRunParameter>(x)).ToList() : null;
                // A null ForceNewRunCreation is treated as false; the two literal nulls fill
                // CreateRun arguments this request does not supply.
                var entity = _testRunManager.CreateRun(r.TestId, r.TestSetId, r.TestConfigId, r.ReleaseId, r.RunByHostId, null, null, r.ForceNewRunCreation ?? false, r.IsSequential, parameters);

                return _mapper.MapToResponse<ResponseTestRunSingle, ZALNETIA.Common.Domain.TestRun>(entity);
            });
        }

        public ResponseTestRunSingle Post(RequestTestRunRestartPost request)
        {
            return ExecuteRequest(request, r =>
            {
                var id = r.Id;

                // Existence is checked before the restart, and the current user is passed on as
                // the one who restarted the run.
                _testRunManager.CheckIsExist(id);

                var restartedRun = _testRunManager.RestartRun(id, _requestContext.UserId, null, false);

                return _mapper.MapToResponse<ResponseTestRunSingle, ZALNETIA.Common.Domain.TestRun>(restartedRun);
            });
        }

        public void Delete(RequestTestRunDelete request)
        {
            ExecuteRequest(request, r =>
            {
                _testRunManager.Remove(r.Id);
            });
        }

        public ResponseTestRunSingle Patch(RequestTestRunPatch request)
        {
            return ExecuteRequest(request, r =>
            {
                // Update access on TestRun is checked here before any status handling, including
                // the early return for "in progress".
                _securityProvider.CheckAccess<ZALNETIA.Common.Domain.TestRun>(ZALNETIA.Common.Security.AccessType.Update);
                var runId = r.Id;

                // external tools send their own status values, they are mapped to the expected ones here
                if (string.Equals(r.StatusCode, "skipped", StringComparison.CurrentCultureIgnoreCase))
                {
                    // Matching ignores case, so "Skipped" or "SKIPPED" is stored as "Incomplete";
                    // other values keep the caller's casing.
                    r.StatusCode = "Incomplete";
                }

                if (string.Equals(r.StatusCode, "in progress", StringComparison.CurrentCultureIgnoreCase))
                {
                    // "in progress" changes nothing: the run is returned as it stands, and no
                    // notification is sent.
                    return _mapper.MapToResponse<ResponseTestRunSingle, ZALNETIA.Common.Domain.TestRun>(_testRunManager.Get(runId));
                }

                if (string.Equals(r.StatusCode, "passed", StringComparison.CurrentCultureIgnoreCase) ||
                    string.Equals(r.StatusCode, "failed", StringComparison.CurrentCultureIgnoreCase))
                {
                    // This guard runs only when the department's preference requires actual
                    // results. For example, a run with two "Awaiting Run" results whose
                    // ActualResult is "" or null gives a count of 2, and the request throws before
                    // the status is written.
                    if (_preferenceManager.GetTestRunsIsActualResultRequired(_requestContext.DeptId))
                    {
                        System.Linq.Expressions.Expression<Func<ZALNETIA.Common.Domain.TestRunResult, bool>> runResultExpression =
                            x => x.TestRunId == runId && x.StatusCode == "Awaiting Run" &&
                                 (x.ActualResult == string.Empty || x.ActualResult == null);
                        var count = _testRunResultManager.Count(runResultExpression);

                        if (count > 0)
                        {
                            throw new Exception("There are some Test Run Results with empty Actual Result.");
                        }
                    }
                }

                _testRunManager.UpdateRunStatus(runId, r.StatusCode, _requestContext.UserId);

                // Only the first item of the run (Limit 1, Offset 0) is fetched, and it serves as
                // the subject of the notification.
                var testRunItem = _testRunItemManager.GetCollection(x => x.TestRunId == runId, new ZALNETIA.Common.PagingParams { Limit = 1, Offset = 0 }).FirstOrDefault();

                if (testRunItem != null)
                {
                    // No notification is sent for a run with no items. Each send gets a fresh Guid
                    // and the sender token from the request's notification context.
                    _notificationSender.SendNotification(r.ProjectId, EntityCode.TestRunItem.ToString(), testRunItem.Id, "Update", _notificationSendContext.SenderToken, Guid.NewGuid(), false);
                }

                // The run is re-read after UpdateRunStatus, so the response shows the stored state
                // rather than the request values.
                return _mapper.MapToResponse<ResponseTestRunSingle, ZALNETIA.Common.Domain.TestRun>(_testRunManager.Get(runId));
            });
        }
    }
}
