/*
 * Serves Test entities for one caller. The constructor builds a "Tests" entity factory, hands it
 * to a TestManager, and stores the AuthenticationData for every call. CreateEntity draws blank
 * entities from that factory. Add, delete, load, query and update each call the manager inside a
 * Profiler that is finished in a finally block, so timing always ends even when the manager
 * throws. No user or license check is made here; SendEmailAlert, NewNotes and the nullable paging
 * values are passed through unchanged.
 */
using zenriVia.Application.DataObjects;
using zenriVia.Application.EntityFactory;
using zenriVia.Application.ManagementObjects;
using zenriVia.Application.zenriViaProfiler;
using zenriVia.Application.Services.Interfaces;

namespace zenriVia.Application.Services.Implementations
{
    public class TestsService : ITestsService, IHaveAuthenticationData
    {

        #region "Private members"

        /// <summary>
        /// Built on _factory in the constructor, so managed entities and those from CreateEntity
        /// share a source.
        /// </summary>
        private readonly TestManager _manager;
        private readonly AuthenticationData _authenticationData;
        private readonly IEntityFactory<Test> _factory;

        #endregion

        #region "Constructor"

        /// <summary>
        /// The factory must exist before TestManager can take it. CreateFactory is virtual and runs
        /// before _authenticationData is assigned, so an override must use only its authData
        /// argument.
        /// </summary>
        public TestsService(AuthenticationData authData)
        {
            _factory = CreateFactory(authData);
            _manager = new TestManager(_factory);
            _authenticationData = authData;
        }

        #endregion

        #region "Public methods"

        public Test CreateEntity()
        {
            return _factory.Create();
        }

        /// <summary>
        /// Override point for a different factory. The default binds the caller's credentials to
        /// the "Tests" entity code.
        /// </summary>
        protected virtual IEntityFactory<Test> CreateFactory(AuthenticationData authData)
        {
            return new CustomEntityFactory<Test>(authData, "Tests");
        }

        public int Add(Test Test, bool SendEmailAlert, string NewNotes)
        {
            int result;
            Profiler objProfiler = new Profiler("TestsService.Tests_Add", _authenticationData);
            objProfiler.Start();
            try
            {
                // Holds the integer TestManager.Add returns for the new test; the profiler is
                // finished even if Add throws.
                result = _manager.Add(_authenticationData, Test, SendEmailAlert, NewNotes);
            }
            finally
            {
                objProfiler.Finish();
            }
            return result;
        }

        public void Delete(int TestId)
        {
            Profiler objProfiler = new Profiler("TestsService.Tests_Delete", _authenticationData);
            objProfiler.Start();
            try
            {
                // Deletion is by id only; what happens to an id with no matching test is left to
                // TestManager.Delete.
                _manager.Delete(_authenticationData, TestId);
            }
            finally
            {
                objProfiler.Finish();
            }
        }

        public Test LoadById(int TestId)
        {
            Test result;
            Profiler objProfiler = new Profiler("TestsService.Tests_Load", _authenticationData);
            objProfiler.Start();
            try
            {
                result = _manager.Load(_authenticationData, TestId);
            }
            finally
            {
                objProfiler.Finish();
            }
            return result;
        }

        public CollectionOfEntities<Test> LoadByCriteria( string Condition,  string Sorting,  int? PageSize,  int? PageNumber)
        {
            CollectionOfEntities<Test> result;
            Profiler objProfiler = new Profiler("TestsService.Tests_LoadByCriteria", _authenticationData);
            objProfiler.Start();
            try
            {
                // PageSize and PageNumber are forwarded as nullable, so null values reach the
                // manager instead of throwing here.
                result = _manager.LoadByCriteria( _authenticationData, Condition, Sorting, PageSize, PageNumber);
            }
            finally
            {
                objProfiler.Finish();
            }
            return result;
        }

        public void Update(Test Test, bool SendEmailAlert)
        {
            Profiler objProfiler;
            objProfiler = new Profiler("TestsService.Tests_Update", _authenticationData);
            objProfiler.Start();
            try
            {
                _manager.Update(_authenticationData, Test, SendEmailAlert);
            }
            finally
            {
                objProfiler.Finish();
            }
        }

        /// <summary>
        /// An explicit implementation, so the credentials are readable only through an
        /// IHaveAuthenticationData reference.
        /// </summary>
        AuthenticationData IHaveAuthenticationData.AuthenticationData
        {
            get
            {
                return this._authenticationData;
            }
        }
        #endregion

    }
}
