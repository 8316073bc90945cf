using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Contracts;
using AlmeVia.Service.Entity.Common;
using System.Collections.Generic;
using ZALNETIA.Common;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service
{
    /// <summary>
    /// Provides  CRUD operations for REST-based services.
    /// </summary>
    /// <typeparam name="TEntity">An entity class that implements the IEntity and IIdentifiableEntity interfaces.</typeparam>
    /// <typeparam name="TRequestAll">Represents a request for all instances of the specified type.</typeparam>
    /// <typeparam name="TRequestById">Represents a request for a specified instance of the specified type.</typeparam>
    /// <typeparam name="TRequestPost">Represents a request for a new instance of the specified type.</typeparam>
    /// <typeparam name="TRequestPut">Represents a request to update a specified instance of the specified type.</typeparam>
    /// <typeparam name="TRequestPatch">Represents a request to partially update a specified instance of the specified type.</typeparam>
    /// <typeparam name="TRequestDelete">Represents a request to delete a specified instance of the specified type.</typeparam>
    /// <typeparam name="TResponseSingle">A response DTO that represents a single entity.</typeparam>    
    public abstract class ServiceBase<TEntity, TRequestAll, TRequestById, TRequestPost, TRequestPut, TRequestPatch, TRequestDelete, TResponseSingle> : SecureRequestServiceBase, IServiceBase<TRequestAll, TRequestById, TRequestPost, TRequestPut, TRequestPatch, TRequestDelete, TResponseSingle>
        where TEntity : class, IEntity, IIdentifiableEntity<int>, new()
        where TRequestAll : class, IRequestAll, IRequestDto, IReturn
        where TRequestById : class, IIdentifiableDto, IRequestDto, IReturn
        where TRequestPost : class, IRequestDto, IReturn
        where TRequestPut : class, IIdentifiableDto, IRequestDto, IReturn
        where TRequestPatch : class, IIdentifiableDto, IRequestDto, IReturn
        where TRequestDelete : class, IIdentifiableDto, IRequestDto, IReturn
        where TResponseSingle : class, IResponseDto, new()
    {

        /// <summary>
        /// Manager for the entity type; all CRUD calls go through it with int keys.
        /// </summary>
        private readonly IManagerContract<TEntity, int> _manager;
        private readonly IDtoMapper _mapper;
        private readonly IPagingParamsFactory _pagingParamsFactory;

        protected ServiceBase(IManagerContract<TEntity, int> manager, IDtoMapper mapper, IPagingParamsFactory pagingParamsFactory, ILorbevelRequestContext requestContext, INotificationSendContext notificationSendContext, ISecurityByRequestProvider securityByRequestProvider = null)
            : base(securityByRequestProvider, requestContext, notificationSendContext)
        {
            _manager = manager.CheckNullDependency();
            _mapper = mapper.CheckNullDependency();
            _pagingParamsFactory = pagingParamsFactory.CheckNullDependency();            
        }

        /// <summary>
        /// Checks the received patch request before processing. It would typically called some request validation method.
        /// </summary>
        /// <param name="request">The REST-based request that represents a request to partially update a specified instance of the specified type.</param>
        protected virtual void CheckRequest(TRequestPatch request)
        {
        }

        /// <summary>
        /// Checks the received put request before processing. It would typically called some request validation method.
        /// </summary>
        /// <param name="request">The REST-based request that represents a request to update a specified instance of the specified type.</param>
        protected virtual void CheckRequest(TRequestPut request)
        {
        }

        /// <summary>
        /// Checks the received delete request before processing. It would typically called some request validation method.
        /// </summary>
        /// <param name="request">The REST-based request that represents a request to delete a specified instance of the specified type.</param>
        protected virtual void CheckRequest(TRequestDelete request)
        {
        }

        /// <summary>
        /// Checks the received post request before processing. It would typically called some request validation method.
        /// </summary>
        /// <param name="request">The REST-based request that represents a request to create a new instance of the specified type.</param>
        protected virtual void CheckRequest(TRequestPost request)
        {
        }

        /// <summary>
        /// Returns a single item.
        /// </summary>
        /// <param name="request">The REST-based request that represents a request for a specified instance of the specified type.</param>
        /// <returns>A DTO that represents a single entity.</returns>
        public virtual TResponseSingle Get(TRequestById request)
        {
            // The entity is mapped whatever the manager returns, including when no entity has the
            // ID.
            return ExecuteRequest(request, r =>
            {
                var id = r.Id;
                var entity = _manager.Get(id);
                return _mapper.MapToResponse<TResponseSingle, TEntity>(entity);
            });
        }

        /// <summary>
        /// Returns a collection of entities.
        /// </summary>
        /// <param name="request">Represents a request for all instances of the specified type.</param>
        /// <returns>A collection-based response that represents a specified instance of the specified type.</returns>
        public virtual CollectionResponseBase<TResponseSingle> Get(TRequestAll request)
        {
            // Paging comes from the request's Offset and Limit, while the total count covers all
            // records so clients can page.
            return ExecuteRequest(request, r =>
            {
                var param = _pagingParamsFactory.CreatePagingParam(r.Offset, r.Limit);
                // The same manager is used for both the page and the count, so they describe one
                // data set.
                var manager = _manager;
                var items = manager.GetAll(param);
                var itemsCount = _manager.Count();
                return _mapper.MapToResponse<TResponseSingle, TEntity>(items, param, itemsCount);
            });
        }

        /// <summary>
        /// Creates an item in the system.
        /// </summary>
        /// <param name="request">The REST-based request that represents a request to create a new instance of the specified type.</param>
        /// <returns>A response DTO that represents a single entity.</returns>
        public virtual TResponseSingle Post(TRequestPost request)
        {
            // The check runs inside ExecuteRequest, so overrides of CheckRequest can rely on the
            // filled request context.
            return ExecuteRequest(request, r =>
            {
                CheckRequest(r);
                var entity = _mapper.MapFromRequest<TEntity, TRequestPost>(r);
                var addedEntity = _manager.Add(entity);
                return _mapper.MapToResponse<TResponseSingle, TEntity>(addedEntity);
            });
        }

        /// <summary>
        /// Updates an entity by id.
        /// </summary>
        /// <param name="request">The REST-based request that represents a request to update a specified instance of the specified type.</param>
        /// <returns>A response DTO that represents a single entity.</returns>
        public virtual TResponseSingle Put(TRequestPut request)
        {
            // A full update: custom fields are cleared before mapping, so any custom field left
            // out of the request ends up empty.
            return ExecuteRequest(request, r =>
            {
                CheckRequest(r);
                var entity = _manager.Get(r.Id);
                // Dereferences the loaded entity; an ID with no record fails here.
                entity.ResetAllCustomFields();
                _mapper.MapFromRequest<TEntity, TRequestPut>(r, entity);
                var updatedEntity = _manager.Update(entity);
                return _mapper.MapToResponse<TResponseSingle, TEntity>(updatedEntity);
            });
        }

        /// <summary>
        /// Patches an entity by id.
        /// </summary>
        /// <param name="request">The REST-based request that represents a request to partially update a specified instance of the specified type.</param>
        /// <returns>A response DTO that represents a single entity.</returns>
        public virtual TResponseSingle Patch(TRequestPatch request)
        {
            // Unlike Put, custom fields are not reset, so only the values mapped from the request
            // change.
            return ExecuteRequest(request, r =>
            {
                CheckRequest(r);
                var entity = _manager.Get(r.Id);
                _mapper.MapFromRequest<TEntity, TRequestPatch>(r, entity);
                var updatedEntity = _manager.Update(entity);
                return _mapper.MapToResponse<TResponseSingle, TEntity>(updatedEntity);
            });
        }

        /// <summary>
        /// Deletes an entity by id.
        /// </summary>
        /// <param name="request">The REST-based request that represents a request to delete a specified instance of the specified type.</param>
        public virtual void Delete(TRequestDelete request)
        {
            // The delete has no response body; the removal happens only after CheckRequest
            // returns.
            ExecuteRequest(request, r =>
            {
                CheckRequest(r);
                _manager.Remove(r.Id);
            });
        }
    }
}
