/*
 * Handles authenticated add, update, load and load-by-criteria requests for test runs. Each method
 * runs through ExecuteRequest, with a profiler started before the work and finished in a finally
 * block. Adding does not save the mapped object directly: it passes selected fields to the run
 * manager's CreateRun and returns the new run's Id. Updating saves the mapped run and then applies
 * its status through a separate manager call. The two load methods delegate to the shared service
 * helper.
 */
#region

using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Core.Contracts.Manager;
using welvoDor.Host.Security.Interfaces;
using welvoDor.Service.Contracts;
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using welvoDor.Service.Entity.DataObjects;
using welvoDor.Service.Entity.DTO.TestRun;

#endregion

namespace welvoDor.Service.Services
{
    public class TestRunService : SecureRequestServiceBase
    {
        #region Constructor

        /// <summary>
        /// The context provider is passed to the base class and also stored for tagging the run
        /// during update.
        /// </summary>
        public TestRunService(ITestRunManager manager, IBasicAuthenticator basicAuthenticator, IContextProvider contextProvider,
            IDtoMapper mapper, IPerfLogsManager perfLogsManager, IServiceHelper serviceHelper)
            : base(basicAuthenticator, contextProvider)
        {
            _perfLogsManager = perfLogsManager;
            _mapper = mapper;
            _testRunManager = manager;
            _contextProvider = contextProvider;
            _serviceHelper = serviceHelper;
        }

        #endregion

        #region Service methods

        /// <summary>
        /// Returns only the Id of the run the manager creates, not the full object.
        /// </summary>
        public TestRuns_AddResponse Any(TestRuns_Add request)
        {
            var method = "TestRuns_Add";

            return ExecuteRequest(request, method, (r => {
                var profiler = new Profiler.Profiler("Service.TestRuns_Add", r.AuthenticationData, _perfLogsManager);
                profiler.Start();
                try
                {
                    // Unlike the update mapping, this call also passes the caller's project Id
                    // from the authentication data.
                    var entity = _mapper.MapFromSoapObject<TestRun, ZALNETIA.Common.Domain.TestRun>(r.SoapObj, r.AuthenticationData.ProjId);
                    // TestId is read from the raw request object, while the set, config, release,
                    // host and sequential flag come from the mapped entity. The remaining
                    // arguments are fixed as null, null, false and null.
                    var execEntity = _testRunManager.CreateRun(r.SoapObj.TestId, entity.TestSetId, entity.TestConfigId, entity.ReleaseId, entity.HostId, null, null, false, entity.IsSequential, null);

                    return new TestRuns_AddResponse { Result = execEntity.Id };
                }
                finally
                {
                    profiler.Finish();
                }
            }));
        }

        /// <summary>
        /// Saves first and then sets the status, so the status call works on the stored run.
        /// </summary>
        public TestRuns_UpdateResponse Any(TestRuns_Update request)
        {
            var method = "TestRuns_Update";

            return ExecuteRequest(request, method, (r => {
                var profiler = new Profiler.Profiler("Service.TestRuns_Update", r.AuthenticationData, _perfLogsManager);
                profiler.Start();
                try
                {
                    var entity = _mapper.MapFromSoapObject<TestRun, ZALNETIA.Common.Domain.TestRun>(r.SoapObj);

                    _contextProvider.SetEntityInfo(EntityCode.TestRun, entity.Id);
                    _testRunManager.Update(entity);
                    // The status is applied separately from the save and attributed to the
                    // requesting user.
                    _testRunManager.UpdateRunStatus(entity.Id, entity.StatusCode, r.AuthenticationData.UserId);
                }
                finally
                {
                    profiler.Finish();
                }

                // Empty response, reached only if mapping, saving and the status update all
                // succeeded.
                return new TestRuns_UpdateResponse();
            }));
        }

        /// <summary>
        /// Single-entity load handed to the shared helper with the run manager.
        /// </summary>
        public TestRuns_LoadResponse Any(TestRuns_Load request)
        {
            var method = "TestRuns_Load";

            return ExecuteRequest(request, method, (r => {
                var profiler = new Profiler.Profiler("Service.TestRuns_Load", r.AuthenticationData, _perfLogsManager);
                profiler.Start();
                try
                {
                    var entity = _serviceHelper.LoadOperation<TestRun, ZALNETIA.Common.Domain.TestRun>(r, _testRunManager);

                    return new TestRuns_LoadResponse() { Result = entity };
                }
                finally
                {
                    profiler.Finish();
                }
            }));
        }

        /// <summary>
        /// Criteria-based load, also handled by the shared helper.
        /// </summary>
        public TestRuns_LoadByCriteriaResponse Any(TestRuns_LoadByCriteria request)
        {
            var method = "TestRuns_LoadByCriteria";

            return ExecuteRequest(request, method, (r => {
                var profiler = new Profiler.Profiler("Service.TestRuns_LoadByCriteria", r.AuthenticationData, _perfLogsManager);
                profiler.Start();
                try
                {
                    var entity = _serviceHelper.LoadByCriteriaOperation<TestRun, ZALNETIA.Common.Domain.TestRun>(r, _testRunManager);

                    return new TestRuns_LoadByCriteriaResponse { Result = entity };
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
        /// Used by the add and update paths directly and passed to the helper for the loads.
        /// </summary>
        private readonly ITestRunManager _testRunManager;
        readonly IPerfLogsManager _perfLogsManager;
        readonly IDtoMapper _mapper;
        private readonly IContextProvider _contextProvider;
        private readonly IServiceHelper _serviceHelper;

        #endregion
    }
}
