/*
 * Decorates the base manager of Connect entities so that reads come back with their Integration
 * attached and, where a current mapping is set, its field mappings too, while writes stamp the
 * update time and user. Several reads set the request context's UserId to 0 for their duration and
 * restore it in a finally block. Sync times and sync ids are written straight through the connect
 * repository.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Common.Domain.Connector.Constants;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;
using ServiceStack.Common.Extensions;

using ConnectEntity = ZALNETIA.Common.Domain.Connector.Connect;


namespace ZALNETIA.Core.Manager
{
    public class ConnectManager : ManagerDecoratorBase<ConnectEntity, Guid>, IConnectManager
    {
        private readonly IIntegrationManager _integrationManager;
        private readonly IMappingItemManager _mappingItemManager;
        private readonly IConnectRepository _connectRepository;
        /// <summary>
        /// Shared request state: its UserId stamps writes and is overwritten for a while by the
        /// read methods below.
        /// </summary>
        private readonly ILorbevelRequestContext _lorbevelRequestContext;



        public ConnectManager(IManagerContract<ConnectEntity, Guid> baseManager, IIntegrationManager integrationManager, 
                IMappingItemManager mappingItemManager, IConnectRepository connectRepository, IDomainMapper mapper, ILorbevelRequestContext lorbevelRequestContext) : base(baseManager)
        {
            _integrationManager = integrationManager;
            _mappingItemManager = mappingItemManager;
            _connectRepository = connectRepository;
            _lorbevelRequestContext = lorbevelRequestContext;
        }

        protected override Expression<Func<ConnectEntity, bool>> Filter { get; }

        /// <summary>
        /// Returns only what the base manager gives, with no integration or mapping items loaded
        /// and UserId left as it is.
        /// </summary>
        public ConnectEntity LazyGet(Guid entityId)
        {
            return base.Get(entityId);
        }

        public override ConnectEntity Get(Guid entityId)
        {
            var userId = _lorbevelRequestContext.UserId;
            // The zeroed UserId covers the base read and both loaders; the finally block puts the
            // caller's id back even when a read throws, so later use of the context sees the
            // original user.
            _lorbevelRequestContext.UserId = 0;
            try
            {
                // LoadIntegration runs first, then LoadMappingItems; each returns the same
                // instance it received.
                return LoadMappingItems(LoadIntegration(base.Get(entityId)));
            }
            finally
            {
                _lorbevelRequestContext.UserId = userId;
            }

        }

        public IEnumerable<ConnectEntity> GetCollectionBasic(Expression<Func<ConnectEntity, bool>> whereExpression)
        {
            var userId = _lorbevelRequestContext.UserId;
            _lorbevelRequestContext.UserId = 0;
            try
            {
                // Returns the bare base collection, with nothing loaded onto its items.
                return base.GetCollection(whereExpression, (IPagingParams)null);
            }
            finally
            {
                _lorbevelRequestContext.UserId = userId;
            }
        }

        public IEnumerable<ConnectEntity> GetCollectionBasicWithInstances(Expression<Func<ConnectEntity, bool>> whereExpression)
        {
            // Attaches the Integration to each item but not its field mappings; UserId is zeroed
            // only inside each LoadIntegration call, not around the base query.
            return base.GetCollection(whereExpression, (IPagingParams)null).Select(LoadIntegration);
        }

        public override IEnumerable<ConnectEntity> GetCollection(Expression<Func<ConnectEntity, bool>> whereExpression)
        {
            // Passes through the paged overload with no paging, so both overloads load integration
            // and mapping items.
            return GetCollection(whereExpression, (IPagingParams)null);
        }

        public override IEnumerable<ConnectEntity> GetCollection(Expression<Func<ConnectEntity, bool>> whereExpression, IPagingParams queryParams)
        {
            // Select is deferred, so the loaders run on each item only as the result is
            // enumerated; each item costs an existence check, a get and, when a mapping is set, a
            // mapping query.
            return base.GetCollection(whereExpression, queryParams).Select(LoadIntegration).Select(LoadMappingItems);
        }

        public override ConnectEntity Add(ConnectEntity entity)
        {
            // Any Id the caller set is replaced by a new Guid, and direction and active flag are
            // forced whatever was passed in.
            entity.Id = Guid.NewGuid();
            entity.ConnectDirection = ConnectDirectionEnum.DataSourceToTarget;
            entity.IsActive = true;
            entity.DateUpdated = DateTime.Now;

            // For system or no-access users, UpdateUserId keeps whatever value the caller passed.
            if (!_lorbevelRequestContext.IsSystemUser && !_lorbevelRequestContext.IsNoAccessUser)
            {
                entity.UpdateUserId = _lorbevelRequestContext.UserId;
            }

            return base.Add(entity);
        }

        public override void Add(IEnumerable<ConnectEntity> entities)
        {
            // A list is used as it is; any other sequence is materialised once, so the stamped
            // objects are the same ones handed to base.Add.
            IList<ConnectEntity> entityList = entities as IList<ConnectEntity> ?? entities.ToList();
            entityList.ForEach(x =>
            {
                x.Id = Guid.NewGuid();
                x.ConnectDirection = ConnectDirectionEnum.DataSourceToTarget;
                x.IsActive = true;
                x.DateUpdated = DateTime.Now;

                if (!_lorbevelRequestContext.IsSystemUser && !_lorbevelRequestContext.IsNoAccessUser)
                {
                    x.UpdateUserId = _lorbevelRequestContext.UserId;
                }
            });
            base.Add(entityList);
        }

        public override ConnectEntity Update(ConnectEntity entity)
        { 
            // Only time and user are stamped; Id, direction and active flag stay as given.
            entity.DateUpdated = DateTime.Now;
            if (!_lorbevelRequestContext.IsSystemUser && !_lorbevelRequestContext.IsNoAccessUser)
            {
                entity.UpdateUserId = _lorbevelRequestContext.UserId;
            }

            return base.Update(entity);
        }

        public override void Update(IEnumerable<ConnectEntity> entities)
        {
            IList<ConnectEntity> entityList = entities as IList<ConnectEntity> ?? entities.ToList();
            entityList.ForEach(x =>
            {
                x.DateUpdated = DateTime.Now;
                if (!_lorbevelRequestContext.IsSystemUser && !_lorbevelRequestContext.IsNoAccessUser)
                {
                    x.UpdateUserId = _lorbevelRequestContext.UserId;
                }
            });
            base.Update(entityList);
        }

        public ConnectEntity LoadIntegration(ConnectEntity connect)
        {
            var userId = _lorbevelRequestContext.UserId;
            _lorbevelRequestContext.UserId = 0;
            try
            {
                Guid integrationId = connect.IntegrationId;
                // A missing integration clears any Integration already set on the entity;
                // otherwise IsExist and Get are two separate lookups.
                if (!_integrationManager.IsExist(integrationId))
                {
                    connect.Integration = null;
                    return connect;
                }

                connect.Integration = _integrationManager.Get(integrationId);

                return connect;
            }
            finally
            {
                _lorbevelRequestContext.UserId = userId;
            }

        }

        public ConnectEntity LoadMappingItems(ConnectEntity connect)
        {
            // Without a current mapping, FieldMappings is left as it was, not cleared.
            if (!connect.CurrentMappingId.HasValue)
            {
                return connect;
            }

            // Copying the id into a local lets the query expression capture a Guid rather than the
            // entity.
            var mappingId = connect.CurrentMappingId.Value;
            connect.FieldMappings = _mappingItemManager.GetCollection(mi => mi.MappingId == mappingId).ToList();

            return connect;
        }

        public void UpdateLastSyncTime(Guid connectId)
        {
            // These sync updates go straight to the repository and bypass this class's Update and
            // its stamping.
            _connectRepository.UpdateLastSyncTime(connectId);
        }

        public void UpdateIncomingSyncData(Guid connectId, Guid? incomingSyncId, int? incomingSyncType)
        {
            _connectRepository.UpdateIncomingSyncData(connectId, incomingSyncId, incomingSyncType);
        }

        public void UpdateOutgoingSyncData(Guid connectId, Guid? outgoingSyncId, int? outgoingSyncType)
        {
            _connectRepository.UpdateOutgoingSyncData(connectId, outgoingSyncId, outgoingSyncType);
        }
    }
}
