/*
 * Handles authenticated load, load-by-criteria and update requests for test run results. Each
 * method runs through ExecuteRequest and brackets its work with a profiler that is finished in a
 * finally block, even when the work throws. The two load methods delegate to the shared service
 * helper with the result manager. The update method maps the incoming object to the domain type,
 * tags the shared context with the result's entity code and Id, and saves it. Unlike the test run
 * item update, it has no completion guard and no follow-up status changes.
 */
#region

using ZALNETIA.Common.Constants;
using ZALNETIA.Core.Contracts.Manager;
using welvoDor.Host.Security.Interfaces;
using welvoDor.Service.Contracts;
using welvoDor.Service.Entity.DataObjects;
using welvoDor.Service.Entity.DTO.TestRunResult;

#endregion

namespace welvoDor.Service.Services
{
    public class TestRunResultService : SecureRequestServiceBase
    {
        /// <summary>
        /// Target of both the helper-driven loads and the direct Update call.
        /// </summary>
        private readonly ITestRunResultManager _testRunResultManager;
        readonly IPerfLogsManager _perfLogsManager;
        readonly IServiceHelper _serviceHelper;
        readonly IDtoMapper _mapper;
        private readonly IContextProvider _contextProvider;

        /// <summary>
        /// The context provider goes to the base class and is also kept locally for SetEntityInfo
        /// in update.
        /// </summary>
        public TestRunResultService(IBasicAuthenticator basicAuthenticator,
            IContextProvider contextProvider, IPerfLogsManager perfLogsManager, IServiceHelper serviceHelper, ITestRunResultManager testRunResultManager,
            IDtoMapper mapper) : base(basicAuthenticator, contextProvider)
        {
            _perfLogsManager = perfLogsManager;
            _serviceHelper = serviceHelper;
            _testRunResultManager = testRunResultManager;
            _mapper = mapper;
            _contextProvider = contextProvider;
        }

        #region Service methods

        /// <summary>
        /// Passes the whole request to the helper, which returns the mapped result object for the
        /// response.
        /// </summary>
        public TestRunResults_LoadResponse Any(TestRunResults_Load request)
        {
            var method = "TestRunResults_Load";

            return ExecuteRequest(request, method, (r => {
                var profiler = new Profiler.Profiler("Service.TestRunResults_Load", r.AuthenticationData, _perfLogsManager);
                profiler.Start();
                try
                {
                    var entity = _serviceHelper.LoadOperation<TestRunResult, ZALNETIA.Common.Domain.TestRunResult>(r, _testRunResultManager);

                    return new TestRunResults_LoadResponse { Result = entity };
                }
                finally
                {
                    profiler.Finish();
                }
            }));
        }

        /// <summary>
        /// Same shape as the single load, but uses the helper's criteria-based operation.
        /// </summary>
        public TestRunResults_LoadByCriteriaResponse Any(TestRunResults_LoadByCriteria request)
        {
            var method = "TestRunResults_LoadByCriteria";

            return ExecuteRequest(request, method, (r => {
                var profiler = new Profiler.Profiler("Service.TestRunResults_LoadByCriteria", r.AuthenticationData, _perfLogsManager);
                profiler.Start();
                try
                {
                    var entity = _serviceHelper.LoadByCriteriaOperation<TestRunResult, ZALNETIA.Common.Domain.TestRunResult>(r, _testRunResultManager);

                    return new TestRunResults_LoadByCriteriaResponse { Result = entity};
                }
                finally
                {
                    profiler.Finish();
                }
            }));
        }

        /// <summary>
        /// Only the mapping, context tagging and save happen here. No state check runs first, so
        /// finished and unfinished results are treated alike.
        /// </summary>
        public TestRunResults_UpdateResponse Any(TestRunResults_Update request)
        {
            var method = "TestRunResults_Update";
            return ExecuteRequest(request, method, (r =>
            {
                var profiler = new Profiler.Profiler("Service.TestRunResults_Update", r.AuthenticationData, _perfLogsManager);
                profiler.Start();
                try
                {
                    var entity = _mapper.MapFromSoapObject<TestRunResult, ZALNETIA.Common.Domain.TestRunResult>(r.SoapObj);

                    // Set before Update so the context already names this result while it is
                    // saved.
                    _contextProvider.SetEntityInfo(EntityCode.TestRunResult, entity.Id);
                    _testRunResultManager.Update(entity);
                }
                finally
                {
                    profiler.Finish();
                }

                // Built after the finally block, so it is returned only when mapping and saving
                // did not throw.
                return new TestRunResults_UpdateResponse();
            }));
        }
        #endregion
    }
}
