/*
 * Exposes generic create, read, update and delete endpoints for one entity type, with test
 * configurations as the concrete case. Each Any overload builds a web method name from the entity
 * code and passes it to ExecuteRequest. Inside the callback it starts a profiler, does the work
 * and finishes the profiler in a finally block. Load and LoadByCriteria go through the service
 * helper. Add and Update map the incoming object to an entity with the mapper, then call the
 * manager. Add may also save a note through the notes manager. Add and Update point the context
 * provider at the affected entity.
 */
using System.Collections.Generic;
using ZALNETIA.Common;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Extensions;
using welvoDor.Service.Entity.Common.DataObjects.Interfaces;
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using welvoDor.Service.Entity.DTO.TestConfiguration;
using ZALNETIA.Core.Contracts.Manager;
using welvoDor.Host.Security;
using welvoDor.Host.Security.Interfaces;
using welvoDor.Service.Contracts;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Constants;
using ZALNETIA.Core.Contracts.Business;
using ServiceEntity = welvoDor.Service.Entity.DataObjects;
using welvoDor.Service.Profiler;
using ServiceStack.Configuration;

namespace welvoDor.Service.Services
{
    /// <summary>
    /// Generic CRUD service: each endpoint authenticates through ExecuteRequest, times itself with
    /// a profiler and hands off to the entity manager.
    /// </summary>
    public abstract class ServiceBase<TEntity, TSoapObject, 
        TLoadRequest, TLoadResponse, TDeleteRequest, TDeleteResponse, TAddRequest, TAddResponse, TUpdateRequest, TUpdateResponse,
        TLoadByCriteriaRequest, TLoadByCriteriaResponse> : SecureRequestServiceBase
        where TEntity : class, IEntity, IIdentifiableEntity<int>, new()
        where TSoapObject: class, ISoapObject, new()
        where TLoadRequest : class, ILoadRequest
        where TLoadResponse : class, ILoadResponse<TSoapObject>, new()
        where TDeleteRequest : class, IDeleteRequest
        where TDeleteResponse : class, IDeleteResponse, new()
        where TAddRequest : class, IAddRequest<TSoapObject>
        where TAddResponse : class, IAddResponse, new()
        where TUpdateRequest : class, IUpdateRequest<TSoapObject>
        where TUpdateResponse : class, IUpdateResponse, new()
        where TLoadByCriteriaRequest : class, ILoadByCriteriaRequest
        where TLoadByCriteriaResponse : class, ILoadByCriteriaResponse<TSoapObject>, new()
    {
        /// <summary>
        /// Keyed by int, so Remove takes the request's Id directly and the entity returned by Add
        /// has an int Id that goes back to the client.
        /// </summary>
        private readonly IManagerContract<TEntity, int> _manager;
        private readonly INotesManager _notesManager;
        private readonly IDtoMapper _mapper;
        /// <summary>
        /// Computed once in the constructor and reused for every request this instance serves, both
        /// in web method names and in note records.
        /// </summary>
        private readonly EntityCode _entityCode;
        private readonly IPerfLogsManager _perfLogsManager;
        private readonly string _userFriendlyEntityName;
        private readonly IContextProvider _contextProvider;
        private readonly IServiceHelper _serviceHelper;

        protected ServiceBase(IManagerContract<TEntity, int> manager, INotesManager notesManager, IBasicAuthenticator basicAuthenticator, IContextProvider contextProvider, IDtoMapper mapper, IPerfLogsManager perfLogsManager, IUnicodeConverter unicodeConverter, IServiceHelper serviceHelper)
            :base(basicAuthenticator, contextProvider)
        {
            _manager = manager;
            _notesManager = notesManager;
            _mapper = mapper;
            _perfLogsManager = perfLogsManager;
            _contextProvider = contextProvider;
            // The entity code sets both the web method names used for authentication and the
            // profiler labels. Example: "{code}_Load".
            _entityCode = EntityExtension.GetEntityCode<TEntity>();
            // Used only as the profiler label prefix. Example: a plural name P and code C give the
            // label "PService.C_Load".
            _userFriendlyEntityName = _entityCode.GetUserFriendlyEntityNamePlural();
            _serviceHelper = serviceHelper;
        }


        /// <summary>
        /// Declared to return object, though each path builds a TLoadResponse with Result taken
        /// from the helper's load of the request against this service's manager.
        /// </summary>
        public virtual object Any(TLoadRequest request)
        {
            var webMethodName = string.Format("{0}_Load", _entityCode);
            return ExecuteRequest(request, webMethodName, r =>
            {
                // The label has the same shape in all five endpoints, so perf logs can be grouped
                // by entity and operation.
                var profiler = new Profiler.Profiler(string.Format("{0}Service.{1}", _userFriendlyEntityName, webMethodName),
                    r.AuthenticationData, _perfLogsManager);
                profiler.Start();
                try
                {
                    // The type arguments are in the order soap object, then entity, so the helper
                    // receives the request and the manager and yields the soap object placed in
                    // Result.
                    var responseObj = _serviceHelper.LoadOperation<TSoapObject, TEntity>(r, _manager);

                    return new TLoadResponse
                    {
                        Result = responseObj
                    };
                }
                finally
                {
                    // The return inside try still runs this first, so timing is recorded whether
                    // the helper returns or throws.
                    profiler.Finish();
                }
            });
        }

        /// <summary>
        /// Only the request's Id is read, and the response carries no data.
        /// </summary>
        public virtual object Any(TDeleteRequest request)
        {
            var webMethodName = string.Format("{0}_Delete", _entityCode);
            return ExecuteRequest(request, webMethodName, r =>
            {
                var profiler = new Profiler.Profiler(string.Format("{0}Service.{1}", _userFriendlyEntityName, webMethodName),
                    r.AuthenticationData, _perfLogsManager);
                profiler.Start();
                try
                {
                    // The delete response is built outside the try, so it is returned only if
                    // Remove does not throw.
                    _manager.Remove(r.Id);
                }
                finally
                {
                    profiler.Finish();
                }

                // The response is created with no fields set. Reaching this line means Remove
                // returned normally.
                return new TDeleteResponse();
            });
        }

        /// <summary>
        /// Order matters: map, save the entity, optionally save a note under the new id, then
        /// capture the id for the response.
        /// </summary>
        public virtual object Any(TAddRequest request)
        {
            var webMethodName = string.Format("{0}_Add", _entityCode);
            return ExecuteRequest(request, webMethodName, r =>
            {
                var profiler = new Profiler.Profiler(string.Format("{0}Service.{1}", _userFriendlyEntityName, webMethodName),
                    r.AuthenticationData, _perfLogsManager);
                profiler.Start();
                // Declared outside try so the return after finally can read it. That return is
                // reached only if the try block completed, which guarantees id was assigned.
                int id;
                try
                {
                    // The caller's project id is passed into the mapping on add and on update.
                    var entity = _mapper.MapFromSoapObject<TSoapObject, TEntity>(r.SoapObj, r.AuthenticationData.ProjId);
                    // The manager's return value replaces the mapped entity, so entity.Id below
                    // comes from what the manager returned.
                    entity = _manager.Add(entity);
                    // A note is stored only for non-blank text, and only after the entity exists,
                    // because it needs the new id as its foreign key.
                    if (!string.IsNullOrWhiteSpace(r.NewNotes))
                    {
                        // Repoints the context from the parent set in PreparatoryOperations to the
                        // newly created entity before the note is saved.
                        _contextProvider.SetEntityInfo(_entityCode, entity.Id);
                        // Links the note to the new entity by FKId and the entity code's string
                        // form. The request's NewNotes text becomes its description.
                        var note = new Note
                        {
                            FKId = entity.Id,
                            EntityCode = _entityCode.ToString(),
                            Description = r.NewNotes
                        };
                        // If adding the note fails, the entity stays saved and the client gets an
                        // error with no id.
                        _notesManager.Add(note);
                    }

                    // Read after the note step, so the id sent back equals the note's FKId when a
                    // note was written.
                    id = entity.Id;

                }
                finally
                {
                    profiler.Finish();
                }

                return new TAddResponse
                {
                    Result = id
                };
            });
        }

        /// <summary>
        /// No id is generated here. The entity's Id comes from the mapped soap object, so the
        /// client must send the id of an existing record.
        /// </summary>
        public virtual object Any(TUpdateRequest request)
        {
            var webMethodName = string.Format("{0}_Update", _entityCode);
            return ExecuteRequest(request, webMethodName, r =>
            {
                var profiler = new Profiler.Profiler(string.Format("{0}Service.{1}", _userFriendlyEntityName, webMethodName),
                    r.AuthenticationData, _perfLogsManager);
                profiler.Start();
                try
                {
                    // Maps with the caller's project id, the same way Add does, so added and
                    // updated entities are built consistently.
                    var entity = _mapper.MapFromSoapObject<TSoapObject, TEntity>(r.SoapObj, r.AuthenticationData.ProjId);
                    // The context must name the entity being changed before Update runs.
                    _contextProvider.SetEntityInfo(_entityCode, entity.Id);
                        _manager.Update(entity);
                }
                finally
                {
                    profiler.Finish();
                }
                // Built after finally, so it is returned only when the mapping, the context update
                // and the manager's Update all completed without throwing.
                return new TUpdateResponse();
            });
        }

        /// <summary>
        /// Works like Load, but calls the helper's criteria-based operation, so the request's
        /// filtering is interpreted there.
        /// </summary>
        public virtual object Any(TLoadByCriteriaRequest request)
        {
            var webMethodName = string.Format("{0}_LoadByCriteria", _entityCode);
            return ExecuteRequest(request, webMethodName, r =>
            {
                var profiler = new Profiler.Profiler(string.Format("{0}Service.{1}", _userFriendlyEntityName, webMethodName),
                    r.AuthenticationData, _perfLogsManager);
                profiler.Start();
                try
                {
                    // The result type is set by ILoadByCriteriaResponse over the soap object, and
                    // it is passed back unchanged as Result.
                    var responseObj = _serviceHelper.LoadByCriteriaOperation<TSoapObject, TEntity>(r, _manager);

                    return new TLoadByCriteriaResponse
                    {
                        Result = responseObj
                    };
                }
                finally
                {
                    // Runs on both return and exception, matching the other endpoints.
                    profiler.Finish();
                }
            });
        }

    }

    /// <summary>
    /// Concrete service for test configurations; all behaviour comes from the generic base.
    /// </summary>
    public class TestConfigurationService : ServiceBase<TestConfiguration, ServiceEntity.TestConfiguration, TestConfigurations_Load, TestConfigurations_LoadResponse,
        TestConfigurations_Delete, TestConfigurations_DeleteResponse, TestConfigurations_Add, TestConfigurations_AddResponse,
        TestConfigurations_Update, TestConfigurations_UpdateResponse, TestConfigurations_LoadByCriteria, TestConfigurations_LoadByCriteriaResponse>
    {
        /// <summary>
        /// The first generic argument, the entity TestConfiguration, fixes the entity code and so
        /// all five web method names. The aliased ServiceEntity type is the object clients
        /// exchange. The narrower manager interface is handed to the base as its generic manager
        /// contract.
        /// </summary>
        public TestConfigurationService(
            ITestConfigurationManager manager,
            INotesManager notesManager,
            IBasicAuthenticator basicAuthenticator, IContextProvider contextProvider, IDtoMapper mapper,
            IPerfLogsManager perfLogsManager, IUnicodeConverter unicodeConverter, IServiceHelper serviceHelper)
            : base(manager, notesManager, basicAuthenticator, contextProvider, mapper, perfLogsManager,
                  unicodeConverter, serviceHelper)
        {
        }


    }

}
