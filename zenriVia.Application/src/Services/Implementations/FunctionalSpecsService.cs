/*
 * Serves FunctionalSpec entities for one caller. The constructor builds an entity factory for the
 * "FunctionalSpecs" code, hands that factory to a FunctionalSpecManager, and keeps the
 * AuthenticationData for every later call. New blank entities come from the factory. Load, query,
 * add, update and delete go through the manager with the stored credentials, each timed by a
 * Profiler that is finished in a finally block. SendEmailAlert and NewNotes are forwarded to the
 * manager, and the paging values stay nullable all the way down.
 */
using zenriVia.Application.DataObjects;
using zenriVia.Application.EntityFactory;
using zenriVia.Application.ManagementObjects;
using zenriVia.Application.My.Resources;
using zenriVia.Application.zenriViaProfiler;
using zenriVia.Application.Services.Interfaces;

namespace zenriVia.Application.Services.Implementations
{
    public class FunctionalSpecsService : IFunctionalSpecsService, IHaveAuthenticationData
    {

        #region "Private members"

        /// <summary>
        /// The constructor always assigns a manager built on the factory in place of this
        /// initializer's instance, so every method works through the factory-backed manager.
        /// </summary>
        private readonly FunctionalSpecManager _manager = new FunctionalSpecManager();
        private readonly AuthenticationData _authenticationData;
        private readonly IEntityFactory<FunctionalSpec> _factory;

        #endregion

        #region "Constructor"

        /// <summary>
        /// The factory must exist before the manager that receives it. CreateFactory is virtual and
        /// runs before _authenticationData is assigned and before any subclass constructor body, so
        /// an override must work only from its authData argument.
        /// </summary>
        public FunctionalSpecsService(AuthenticationData authData)
        {
            _factory = CreateFactory(authData);
            _manager = new FunctionalSpecManager(this._factory);
            this._authenticationData = authData;
        }

        #endregion

        #region "Public methods"

        public FunctionalSpec CreateEntity()
        {
            // Comes from the same factory the manager was given, so blank entities and managed
            // entities share one source.
            return _factory.Create();
        }

        /// <summary>
        /// Subclasses can override this to supply a different factory. The default binds the
        /// factory to the caller's credentials and the "FunctionalSpecs" entity code.
        /// </summary>
        protected virtual IEntityFactory<FunctionalSpec> CreateFactory(AuthenticationData authData)
        {
            return new CustomEntityFactory<FunctionalSpec>(authData, "FunctionalSpecs");
        }

        public FunctionalSpec LoadById(int EntityId)
        {
            Profiler objProfiler = new Profiler("FunctionalSpecsService.FunctionalSpecs_Load", this._authenticationData);
            objProfiler.Start();
            FunctionalSpec objFunctionalSpec;

            try
            {
                objFunctionalSpec = _manager.Load(_authenticationData, EntityId);
            }
            finally
            {
                objProfiler.Finish();
            }
            return objFunctionalSpec;
        }

        public CollectionOfEntities<FunctionalSpec> LoadByCriteria(string Condition, string Sorting, int? PageSize, int? PageNumber)
        {
            CollectionOfEntities<FunctionalSpec> result;
            Profiler objProfiler = new Profiler("FunctionalSpecsService.FunctionalSpecs_LoadByCriteria", this._authenticationData);
            objProfiler.Start();
            try
            {
                // PageSize and PageNumber are passed on still nullable, so a null is left for the
                // manager to interpret instead of throwing here as the services that call .Value
                // do.
                result = _manager.LoadByCriteria(_authenticationData, Condition, Sorting, PageSize, PageNumber);
            }
            finally
            {
                objProfiler.Finish();
            }
            return result;
        }

        public void Update(FunctionalSpec FunctionalSpec, bool SendEmailAlert)
        {
            Profiler objProfiler;
            objProfiler = new Profiler("FunctionalSpecsService.FunctionalSpecs_Update", this._authenticationData);
            objProfiler.Start();
            try
            {
                _manager.Update(_authenticationData, FunctionalSpec, SendEmailAlert);
            }
            finally
            {
                objProfiler.Finish();
            }
        }

        public int Add(FunctionalSpec FunctionalSpec, bool SendEmailAlert, string NewNotes)
        {
            int result;

            Profiler objProfiler;
            objProfiler = new Profiler("FunctionalSpecsService.FunctionalSpecs_Add", this._authenticationData);
            objProfiler.Start();

            try
            {
                result = _manager.Add(_authenticationData, FunctionalSpec, SendEmailAlert, NewNotes);
            }
            finally
            {
                objProfiler.Finish();
            }
            return result;
        }

        public void Delete(int EntityId)
        {
            Profiler objProfiler;
            objProfiler = new Profiler("FunctionalSpecsService.FunctionalSpecs_Delete", this._authenticationData);
            objProfiler.Start();
            try
            {
                _manager.Delete(_authenticationData, EntityId);
            }
            finally
            {
                objProfiler.Finish();
            }
        }

        /// <summary>
        /// An explicit implementation, so the stored credentials can be read only through an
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
