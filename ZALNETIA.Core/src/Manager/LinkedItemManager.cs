using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using AutoMapper;
using Newtonsoft.Json;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.BizLogic;
using ZALNETIA.Core.Contracts.Manager.Validation;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager
{
    /// <summary>
    /// Decorates linked-item access so every item read or added carries AllowEdit and AllowDelete
    /// for the current user.
    /// </summary>
    public class LinkedItemManager : ManagerDecoratorBase<LinkedItem, int>, ILinkedItemManager
    {
        #region Fields

        private readonly ILinkedItemRepository _linkedItemRepository;
        private readonly ISecurityProvider _securityProvider;
        private readonly ILorbevelRequestContext _lorbevelRequestContext;
        private readonly IListRepository _listRepository;
        private readonly IBizLogic<LinkedItem> _bizLogic;
        private readonly IDomainValidator<LinkedItem> _domainValidator;
        private readonly IQacRepositoryCache _qacRepositoryCache;
        #endregion Fields

        #region Constructors

        public LinkedItemManager(IManagerContract<LinkedItem, int> baseManager
            , ILinkedItemRepository linkedItemRepository
            , ISecurityProvider securityProvider
            , ILorbevelRequestContext lorbevelRequestContext
            , IListRepository listRepository
            , IBizLogic<LinkedItem> bizLogic
            , IDomainValidator<LinkedItem> domainValidator
            , IQacRepositoryCache qacRepositoryCache 
            ) : base(baseManager)
        {
            _linkedItemRepository = linkedItemRepository;
            _securityProvider = securityProvider;
            _lorbevelRequestContext = lorbevelRequestContext;
            _listRepository = listRepository;
            _bizLogic = bizLogic;
            _domainValidator = domainValidator;
            _qacRepositoryCache = qacRepositoryCache;
        }

        #endregion Constructors

        protected override Expression<Func<LinkedItem, bool>> Filter => null;

        #region Not supported methods

        /// <summary>
        /// Linked items are never updated through this manager; callers add or delete them instead.
        /// </summary>
        public override LinkedItem Update(LinkedItem entity)
        {
            throw new NotSupportedException();
        }

        #endregion Not supported methods

        #region Specific methods for LinkedItem

        public IEnumerable<LinkedItemWithInfo> GetLinkedItemsWithInfo(Expression<Func<LinkedItemWithInfo, bool>> expression)
        {
            return _linkedItemRepository.GetLinkedItemsWithInfo(expression);
        }

        #endregion

        /// <summary>
        /// Gets the collection. SetAccessToEditAndDeleteOfLink method will set AllowEdit and AllowDelete based upon security
        /// </summary>
        /// <param name="whereExpression">The where expression.</param>
        /// <returns></returns>
        public override IEnumerable<LinkedItem> GetCollection(Expression<Func<LinkedItem, bool>> whereExpression)
        {
            // Rights are set on the objects the base returns; if that sequence is deferred, a
            // later enumeration may yield fresh items without them.
            var links = base.GetCollection(whereExpression);

            foreach (var link in links)
            {
                SetAccessToEditAndDeleteOfLink(link);
            }

            return links;
        }

        /// <summary>
        /// Gets the collection. SetAccessToEditAndDeleteOfLink method will set AllowEdit and AllowDelete based upon security
        /// </summary>
        /// <param name="whereExpression">The where expression.</param>
        /// <param name="queryParams">The query parameters.</param>
        /// <returns></returns>
        public override IEnumerable<LinkedItem> GetCollection(Expression<Func<LinkedItem, bool>> whereExpression, IPagingParams queryParams)
        {
            var links = base.GetCollection(whereExpression, queryParams);

            foreach (var link in links)
            {
                SetAccessToEditAndDeleteOfLink(link);
            }

            return links;
        }

        /// <summary>
        /// Gets the collection. SetAccessToEditAndDeleteOfLink method will set AllowEdit and AllowDelete based upon security
        /// </summary>
        /// <param name="whereExpression">The where expression.</param>
        /// <param name="sorting">The sorting.</param>
        /// <returns></returns>
        public override IEnumerable<LinkedItem> GetCollection(Expression<Func<LinkedItem, bool>> whereExpression, IEnumerable<ISortingParams<LinkedItem>> sorting)
        {
            var links = base.GetCollection(whereExpression, sorting);

            foreach (var link in links)
            {
                SetAccessToEditAndDeleteOfLink(link);
            }

            return links;
        }

        /// <summary>
        /// Gets the collection. SetAccessToEditAndDeleteOfLink method will set AllowEdit and AllowDelete based upon security
        /// </summary>
        /// <param name="whereExpression">The where expression.</param>
        /// <param name="queryParams">The query parameters.</param>
        /// <param name="sorting">The sorting.</param>
        /// <returns></returns>
        public override IEnumerable<LinkedItem> GetCollection(Expression<Func<LinkedItem, bool>> whereExpression, IPagingParams queryParams, IEnumerable<ISortingParams<LinkedItem>> sorting)
        {
            var links = base.GetCollection(whereExpression, queryParams, sorting);

            foreach (var link in links)
            {
                SetAccessToEditAndDeleteOfLink(link);
            }

            return links;
        }

        /// <summary>
        /// Gets the collection. SetAccessToEditAndDeleteOfLink method will set AllowEdit and AllowDelete based upon security
        /// </summary>
        /// <param name="whereExpression">The where expression.</param>
        /// <param name="queryParams">The query parameters.</param>
        /// <param name="sorting">The sorting.</param>
        /// <param name="selectFields">The select fields.</param>
        /// <returns></returns>
        public override IEnumerable<LinkedItem> GetCollection(Expression<Func<LinkedItem, bool>> whereExpression, IPagingParams queryParams, IEnumerable<ISortingParams<LinkedItem>> sorting, IEnumerable<IFieldParam<LinkedItem>> selectFields)
        {
            // Materialising with ToList means the rights set in the loop stay on the returned
            // items.
            var links = base.GetCollection(whereExpression, queryParams, sorting, selectFields).ToList();

            foreach (var link in links)
            {
                SetAccessToEditAndDeleteOfLink(link);
            }

            return links;
        }

        public override IEnumerable<LinkedItem> GetCollectionTruncated(Expression<Func<LinkedItem, bool>> whereExpression, IPagingParams queryParams,
            IEnumerable<ISortingParams<LinkedItem>> sorting, IEnumerable<IFieldParam<LinkedItem>> selectFields)
        {
            var links = base.GetCollectionTruncated(whereExpression, queryParams, sorting, selectFields).ToList();

            foreach (var link in links)
            {
                SetAccessToEditAndDeleteOfLink(link);
            }

            return links;
        }

        /// <summary>
        /// Gets the collection. SetAccessToEditAndDeleteOfLink method will set AllowEdit and AllowDelete based upon security
        /// </summary>
        /// <param name="customWhere">The custom where.</param>
        /// <returns></returns>
        public override IEnumerable<LinkedItem> GetCollectionWithCustomWhere(string customWhere)
        {
            var links = base.GetCollectionWithCustomWhere(customWhere);

            foreach (var link in links)
            {
                SetAccessToEditAndDeleteOfLink(link);
            }

            return links;
        }

        /// <summary>
        /// Gets the specified entity identifier. SetAccessToEditAndDeleteOfLink method will set AllowEdit and AllowDelete based upon security
        /// </summary>
        /// <param name="entityId">The entity identifier.</param>
        /// <returns></returns>
        public override LinkedItem Get(int entityId)
        {
            var link = base.Get(entityId);
            // Throws if the base returns null for an unknown id, because the rights check reads
            // link properties.
            SetAccessToEditAndDeleteOfLink(link);
            return link;
        }

        /// <summary>
        /// Adds the specified entity. SetAccessToEditAndDeleteOfLink method will set AllowEdit and AllowDelete based upon security
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <returns></returns>
        public override LinkedItem Add(LinkedItem entity)
        {
            var link = base.Add(entity);
            SetAccessToEditAndDeleteOfLink(link);
            return link;
        }

        /// <summary>
        /// Adds the specified entities.
        /// </summary>
        /// <param name="entities">The entities.</param>
        /// <returns></returns>
        public override void Add(IEnumerable<LinkedItem> entities)
        {
            // Check user's rights to link items here because linkedItemRepository.Add is a bypass repository
            var entitiesList = entities.ToList();
            // Validation runs only for users who are neither no-access nor system users, while
            // pre-processing runs for every item.
            for (var i = 0; i < entitiesList.Count; i++)
            {
                if (!(_lorbevelRequestContext?.IsNoAccessUser ?? false))
                {
                    if (!(_lorbevelRequestContext?.IsSystemUser ?? false))
                    {
                        _domainValidator?.Validate(entitiesList[i], null);
                    }
                }

                if (_bizLogic != null)
                {
                    // PreProcess may return a different instance, so the list slot is replaced
                    // before saving.
                    entitiesList[i] = _bizLogic.PreProcess(entitiesList[i], null);
                }
            }

            // Automated-test links go through the bulk stored procedure; other entity codes go
            // through the repository's Add.
            if (_lorbevelRequestContext?.EntityCode == EntityCode.AutomatedTest)
            {
                var iu = _lorbevelRequestContext.UserId;
                // One procedure call is made per project, entity, parent id, link type and linked
                // entity code; the linked ids are sent comma-joined, for example 5, 8 and 13
                // become "5,8,13".
                var groups = entitiesList.GroupBy(x => new {
                    ProjectId = x.ProjectId, EntityCode = x.EntityCode, FKId = x.FKId, LinkType = x.LinkType
                });
                foreach (var group in groups)
                {
                    foreach (var groupByLEC in group.GroupBy(x => x.LinkedEntityCode))
                    {
                        var ip = group.Key.ProjectId;
                        var ec = group.Key.EntityCode;
                        var fi = group.Key.FKId;
                        var lt = group.Key.LinkType;
                        var le = groupByLEC.Key;
                        var lf = String.Join(",", groupByLEC.Select(x => x.LinkedFkId));
                        _linkedItemRepository.SpAddTraceabilityLinksBulk(ip, ec, fi, le, lf, iu, lt);
                        // The traceability cache for the project is cleared after each call so
                        // later reads see the new links.
                        _qacRepositoryCache.Invalidate("TraceabilityLinks", ip, null);
                    }
                }
            }
            else
            {
                _linkedItemRepository.Add(entitiesList);
            } 

            // PostProcess runs only after every item is saved, on the items as pre-processed.
            foreach (var item in entitiesList)
            {
                _bizLogic?.PostProcess(item, null);
            }
        }

        #region Private methods

        /// <summary>
        /// A code of the form List-&lt;name&gt; is treated as a list, and its rights are checked by
        /// the name after the prefix.
        /// </summary>
        private void SetAccessToEditAndDeleteOfLink(LinkedItem link)
        {
            // Check access rights for lists: stored in location
            // Linked item description
            var linkedItemCode = link.LinkedEntityCode?.StartsWith($"{EntityCode.List}-") == true ? EntityCode.List : link.LinkedEntityCode.ToEntityCode();
            // Current item description
            var entityCode = link.EntityCode?.StartsWith($"{EntityCode.List}-") == true ? EntityCode.List : link.EntityCode.ToEntityCode();
            // Verify 'View' right to linked item
            var hasViewAccessLinkedItem = linkedItemCode == EntityCode.List
                ? _securityProvider.HasAccessForLists(link.LinkedEntityCode?.Replace($"{EntityCode.List}-", string.Empty), AccessType.View)
                : _securityProvider.HasAccess(linkedItemCode, AccessType.View);
            // Verify 'Edit' right to linked item
            var hasEditAccessLinkedItem = linkedItemCode == EntityCode.List
                ? _securityProvider.HasAccessForLists(link.LinkedEntityCode?.Replace($"{EntityCode.List}-", string.Empty), AccessType.Edit)
                : _securityProvider.HasAccess(linkedItemCode, AccessType.Edit);
            //set AllowEdit
            var hasCreatorAccess = link.LinkedOwnerUserId != 0 && link.LinkedOwnerUserId != null && link.LinkedOwnerUserId == _lorbevelRequestContext.UserId || link.LinkedAssigneeUserId != 0 && link.LinkedAssigneeUserId != null && link.LinkedAssigneeUserId == _lorbevelRequestContext.UserId;
            // Edit is allowed when the user owns or is assigned the linked item and has view and
            // edit rights, or has edit without view.
            if (hasCreatorAccess && hasViewAccessLinkedItem && hasEditAccessLinkedItem || !hasViewAccessLinkedItem && hasEditAccessLinkedItem)
            {
                link.AllowEdit = true;
            }
            else
            {
                link.AllowEdit = false;
            }
            // Verify 'Edit' right to current item
            var hasDeleteAccessCurrentItem = entityCode == EntityCode.List
                ? _securityProvider.HasAccessForLists(link.EntityCode.Replace($"{EntityCode.List}-", string.Empty), AccessType.Edit)
                : _securityProvider.HasAccess(entityCode, AccessType.Edit);

            // set AllowDelete
            link.AllowDelete = hasDeleteAccessCurrentItem;
        }

        #endregion
    }
}
