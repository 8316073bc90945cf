/*
 * Serves Release entities for one caller. The constructor builds a "Releases" entity factory,
 * passes it to a ReleaseManager, and stores the AuthenticationData used on every call.
 * CreateEntity comes straight from the factory. Add, delete, load, query and update each run their
 * manager call inside a Profiler that is finished in a finally block, so timing ends even when the
 * manager throws. No validation is done here, and SendEmailAlert, NewNotes and the nullable paging
 * values pass through unchanged.
 */
using zenriVia.Application.DataObjects;
using zenriVia.Application.EntityFactory;
using zenriVia.Application.ManagementObjects;
using zenriVia.Application.zenriViaProfiler;
using zenriVia.Application.Services.Interfaces;

namespace zenriVia.Application.Services.Implementations
{
    public class ReleasesService : IReleasesService, IHaveAuthenticationData
    {

        #region "Private members"

        /// <summary>
        /// Built on _factory in the constructor, so it shares its entity source with CreateEntity.
        /// </summary>
        private readonly ReleaseManager _manager;
        private readonly AuthenticationData _authenticationData;
        private readonly IEntityFactory<Release> _factory;

        #endregion

        #region "Constructor"

        /// <summary>
        /// The factory must exist before the manager can take it. CreateFactory is virtual and runs
        /// before _authenticationData is assigned, so an override must use only its authData
        /// argument.
        /// </summary>
        public ReleasesService(AuthenticationData authData)
        {
            _factory = CreateFactory(authData);
            _manager = new ReleaseManager(_factory);
            _authenticationData = authData;
        }

        #endregion

        #region "Public methods"

        public Release CreateEntity()
        {
            return _factory.Create();
        }

        /// <summary>
        /// Override point for a different factory. The default binds the caller's credentials to
        /// the "Releases" entity code.
        /// </summary>
        protected virtual IEntityFactory<Release> CreateFactory(AuthenticationData authData)
        {
            return new CustomEntityFactory<Release>(authData, "Releases");
        }

        public int Add(Release Release, bool SendEmailAlert, string NewNotes)
        {
            int result;
            Profiler objProfiler = new Profiler("ReleasesService.Releases_Add", _authenticationData);
            objProfiler.Start();
            try
            {
                // The returned integer is whatever ReleaseManager.Add reports for the new release;
                // the finally still ends the profiler if Add throws.
                result = _manager.Add(_authenticationData, Release, SendEmailAlert, NewNotes);
            }
            finally
            {
                objProfiler.Finish();
            }
            return result;
        }

        public  void Delete(int ReleaseId)
        {
            Profiler objProfiler = new Profiler("ReleasesService.Releases_Delete", _authenticationData);
            objProfiler.Start();
            try
            {
                _manager.Delete(_authenticationData, ReleaseId);
            }
            finally
            {
                objProfiler.Finish();
            }
        }

        public Release LoadById(int ReleaseId)
        {
            Release result;
            Profiler objProfiler = new Profiler("ReleasesService.Releases_Load", _authenticationData);
            objProfiler.Start();
            try
            {
                result = _manager.Load(_authenticationData, ReleaseId);
            }
            finally
            {
                objProfiler.Finish();
            }
            return result;
        }

        public CollectionOfEntities<Release> LoadByCriteria( string Condition,  string Sorting,  int? PageSize,  int? PageNumber)
        {
            CollectionOfEntities<Release> result;
            Profiler objProfiler = new Profiler("ReleasesService.Releases_LoadByCriteria", _authenticationData);
            objProfiler.Start();
            try
            {
                // PageSize and PageNumber stay nullable, so null values reach the manager instead
                // of throwing at this level.
                result = _manager.LoadByCriteria( _authenticationData, Condition, Sorting, PageSize, PageNumber);
            }
            finally
            {
                objProfiler.Finish();
            }
            return result;
        }

        public void Update(Release Release, bool SendEmailAlert)
        {
            Profiler objProfiler;
            objProfiler = new Profiler("ReleasesService.Releases_Update", _authenticationData);
            objProfiler.Start();
            try
            {
                _manager.Update(_authenticationData, Release, SendEmailAlert);
            }
            finally
            {
                objProfiler.Finish();
            }
        }

        /// <summary>
        /// An explicit implementation, so the credentials can be read only through an
        /// IHaveAuthenticationData reference.
        /// </summary>
        AuthenticationData IHaveAuthenticationData.AuthenticationData
        {
            get
            {
                return _authenticationData;
            }
        }
        #endregion

    }
}
