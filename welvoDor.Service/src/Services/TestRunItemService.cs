/*
 * Handles authenticated update, load and load-by-criteria requests for test run items. Each method
 * runs inside ExecuteRequest and is timed by a profiler that is finished in a finally block. An
 * update first checks that the item is unfinished, then saves the mapped entity. If the item is
 * stop-on-fail and failed, still-pending siblings in the same run are marked Blocked. The item's
 * own status is then written and the parent run is refreshed. The load methods hand the request
 * and the item manager to the shared service helper.
 */
#region

using System;
using System.Linq;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Manager;
using welvoDor.Host.Security.Interfaces;
using welvoDor.Service.Contracts;
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using welvoDor.Service.Entity.DataObjects;
using welvoDor.Service.Entity.DTO.TestRunItem;

#endregion

namespace welvoDor.Service.Services
{
    public class TestRunItemService : SecureRequestServiceBase
    {
        #region Constructor

        /// <summary>
        /// The authenticator and context provider go to the base class, but the context provider is
        /// also kept here so that update can tag the entity before saving it.
        /// </summary>
        public TestRunItemService(ITestRunItemManager manager, IBasicAuthenticator basicAuthenticator, IContextProvider contextProvider,
            IDtoMapper mapper, IPerfLogsManager perfLogsManager, ITestRunManager testRunManager,
            IFieldsParamsFactory fieldsParamsFactory, IServiceHelper serviceHelper)
            : base(basicAuthenticator, contextProvider)
        {
            _testRunItemManager = manager;
            _perfLogsManager = perfLogsManager;
            _mapper = mapper;
            _contextProvider = contextProvider;
            _testRunManager = testRunManager;
            _fieldsParamsFactory = fieldsParamsFactory;
            _serviceHelper = serviceHelper;
        }

        #endregion

        #region ServiceMethods

        /// <summary>
        /// Order matters: guard, save, cascade to siblings, item status, then parent run. The run
        /// refresh comes last so it sees every status written earlier in the call.
        /// </summary>
        public TestRunItems_UpdateResponse Any(TestRunItems_Update request)
        {
            var method = "TestRunItems_Update";

            return ExecuteRequest(request, method, r =>
            {
                var profiler = new Profiler.Profiler("Service.TestRunItems_Update", r.AuthenticationData, _perfLogsManager);
                profiler.Start();
                try
                {
                    // Matches only a row with the requested Id and a null DateFinished. A finished
                    // item fails this check, and so does an Id that matches no row; both reach the
                    // exception before anything is saved.
                    if (!_testRunItemManager.GetCollection(x => x.Id == r.SoapObj.TestRunItemId && x.DateFinished == null).Any())
                    {
                        throw new Exception("Cannot update completed Test Run Item");
                    }

                    var entity = _mapper.MapFromSoapObject<TestRunItem, ZALNETIA.Common.Domain.TestRunItem>(r.SoapObj);

                    // Records the entity code and Id on the shared context before the update, so
                    // that context is in place while the manager writes.
                    _contextProvider.SetEntityInfo(EntityCode.TestRunItem, entity.Id);
                    _testRunItemManager.Update(entity);

                    // Both conditions must hold, and the status test is an exact, case-sensitive
                    // string comparison. A status of "failed" in lower case skips the cascade.
                    if (entity.IsStoppedOnFail && entity.StatusCode == "Failed")
                    {
                        // Limits the sibling query to Id and TestId, which are the only two values
                        // the loop below reads.
                        var fieldParams = _fieldsParamsFactory.CreateFieldsParams<ZALNETIA.Common.Domain.TestRunItem>(x => x.Id, x => x.TestId);
                        // Selects other items in the same run that are still "Awaiting Run" or "In
                        // Progress". Example: run 7 holds item 1 (just failed), item 2 awaiting
                        // and item 3 passed; only item 2 is selected.
                        var otherTestRunItems =
                            _testRunItemManager.GetCollection(
                                x =>
                                    (x.StatusCode == "Awaiting Run" || x.StatusCode == "In Progress") && x.TestRunId == entity.TestRunId && x.Id != entity.Id,
                                null, null, fieldParams);

                        if (otherTestRunItems.Any())
                        {
                            foreach (var testRunItem in otherTestRunItems)
                            {
                                // Each blocked sibling gets a run time of 0 and is attributed to
                                // the requesting user, not to the failed item's runner.
                                _testRunItemManager.UpdateTestRunItemStatus(testRunItem.TestId, testRunItem.Id, "Blocked", 0, r.AuthenticationData.UserId);
                            }
                        }
                    }

                    // Written after the cascade. A null RunTime or RunByUserId becomes 0, so the
                    // status call always receives numbers.
                    _testRunItemManager.UpdateTestRunItemStatus(entity.TestId, entity.Id, entity.StatusCode,
                        entity.RunTime ?? 0, entity.RunByUserId ?? 0);

                    _testRunManager.UpdateTestRunByTestRunItem(entity.Id, entity.TestRunId);
                }
                finally
                {
                    profiler.Finish();
                }
                // Returns an empty response; any failure above surfaces as an exception inside
                // ExecuteRequest instead.
                return new TestRunItems_UpdateResponse();
            });
        }

        /// <summary>
        /// Read-only path. The profiler label and the method name passed to ExecuteRequest must
        /// stay in step with the request type.
        /// </summary>
        public TestRunItems_LoadResponse Any(TestRunItems_Load request)
        {
            var method = "TestRunItems_Load";

            return ExecuteRequest(request, method, (r => {
                var profiler = new Profiler.Profiler("Service.TestRunItems_Load", r.AuthenticationData, _perfLogsManager);
                profiler.Start();
                try
                {
                    var entity = _serviceHelper.LoadOperation<TestRunItem, ZALNETIA.Common.Domain.TestRunItem>(r, _testRunItemManager);

                    return new TestRunItems_LoadResponse {Result = entity};
                }
                finally
                {
                    profiler.Finish();
                }
            }));
        }

        /// <summary>
        /// Same pattern as the load method, but the helper resolves criteria from the request
        /// instead of a single entity.
        /// </summary>
        public TestRunItems_LoadByCriteriaResponse Any(TestRunItems_LoadByCriteria request)
        {
            var method = "TestRunItems_LoadByCriteria";

            return ExecuteRequest(request, method, (r => {
                var profiler = new Profiler.Profiler("Service.TestRunItems_LoadByCriteria", r.AuthenticationData, _perfLogsManager);
                profiler.Start();
                try
                {
                    var entity = _serviceHelper.LoadByCriteriaOperation<TestRunItem, ZALNETIA.Common.Domain.TestRunItem>(r, _testRunItemManager);

                    return new TestRunItems_LoadByCriteriaResponse {Result = entity };
                }
                finally
                {
                    profiler.Finish();
                }
            }));
        }

        #endregion

        #region Fields

        /// <summary>
        /// Injected once in the constructor and shared across all requests handled by this
        /// instance.
        /// </summary>
        private readonly ITestRunItemManager _testRunItemManager;
        private readonly ITestRunManager _testRunManager;
        readonly IPerfLogsManager _perfLogsManager;
        readonly IDtoMapper _mapper;
        private readonly IContextProvider _contextProvider;
        private readonly IFieldsParamsFactory _fieldsParamsFactory;
        private readonly IServiceHelper _serviceHelper;

        #endregion
    }
}
