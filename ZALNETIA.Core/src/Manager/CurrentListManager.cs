/*
 * Wraps an inner list manager so that every query and change is confined to one list definition
 * and to the caller's group. SetListManagerId must run first: it loads the definition entity,
 * whose list type code and data-separation setting drive every later step. Read paths add a
 * group-and-type condition to the caller's filter, either as an expression or as a SQL string.
 * Adds stamp new lists with the type and group. Updates, removals and clones load each stored list
 * by id and check its ownership before delegating. GetGroupId takes the project or department id
 * from the request context, according to that setting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Exceptions;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts;

using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Manager
{	
	public class CurrentListManager : ICurrentListManager
    {
        /// <summary>
        /// Inner manager that does the real work; every filter it receives from this class has
        /// already been extended with the group and type scope.
        /// </summary>
        private readonly IListManager _listManager;
        /// <summary>
        /// Set only by SetListManagerId and zero until then, so ownership checks compare stored
        /// lists against 0 if that call was skipped.
        /// </summary>
        private int _listManagerId;
        private string _listTypeCode;

        /// <summary>
        /// Null until SetListManagerId runs; GetGroupId and GetGroupType dereference it, so any
        /// scoped call made earlier throws NullReferenceException.
        /// </summary>
        private ListManagerEntity _listManagerEntity;
        private readonly IListManagerEntityManager _listManagerEntityManager;

        /// <summary>
        /// Supplies the current request's ProjId and DeptId. They are read on each call rather than
        /// cached, so the group follows the request.
        /// </summary>
        private readonly ILorbevelRequestContext _requestContext;

		/// <summary>
		/// Only stores dependencies; the instance cannot serve scoped calls until SetListManagerId
		/// has been called.
		/// </summary>
		public CurrentListManager(IListManager listManager, IListManagerEntityManager listManagerEntityManager, ILorbevelRequestContext requestContext)
		{
            _listManager = listManager;
            _listManagerEntityManager = listManagerEntityManager;
            _requestContext = requestContext;
		}

        #region Overriden methods from IListManager

        /// <summary>
        /// A null filter counts every list of this type in the current group, because
        /// ExtendFilterExpression then returns the scope condition alone.
        /// </summary>
        public int Count(Expression<Func<List, bool>> whereExpression = null)
        {
            return _listManager.Count(ExtendFilterExpression(whereExpression));
        }

        public List<FolderEntitiesCount> GetCountsOfEntitiesInFolders(Expression<Func<List, bool>> whereExpression = null)
        {
            return _listManager.GetCountsOfEntitiesInFolders(ExtendFilterExpression(whereExpression));
        }

        public string GetSqlWhere(Expression<Func<List, bool>> expression)
        {
            return _listManager.GetSqlWhere(ExtendFilterExpression(expression));
        }

        public TKey Max<TKey>(Expression<Func<List, TKey>> maxExpression, Expression<Func<List, bool>> filterExpression)
        {
            return _listManager.Max(maxExpression, ExtendFilterExpression(filterExpression));
        }

        /// <summary>
        /// Overwrites whatever ListTypeCode, GroupType and GroupId the caller set. No membership
        /// check is made here because no stored row exists yet.
        /// </summary>
        public List Add(List entity)
        {
            entity.ListTypeCode = _listTypeCode;
            entity.GroupType = GetGroupType();
            entity.GroupId = GetGroupId();

            return _listManager.Add(entity);
        }

        public void Add(IEnumerable<List> entities)
        {
            string groupType = GetGroupType();
            int groupId = GetGroupId();
            // Materialised so that the objects stamped in the loop are the same ones passed on;
            // re-enumerating a lazily built sequence could yield fresh, unstamped objects. The
            // group values are computed once, before the loop.
            List[] arrayEntities = entities.ToArray();
            foreach (List entity in arrayEntities)
            {
                entity.ListTypeCode = _listTypeCode;
                entity.GroupType = groupType;
                entity.GroupId = groupId;
            }

            _listManager.Add(arrayEntities);
        }

        public void BulkAdd(IEnumerable<List> entities)
        {
            // Same scoping as Add: every entity gets the current list type and group first.
            List[] arrayEntities = entities.ToArray();
            string groupType = GetGroupType();
            int groupId = GetGroupId();
            foreach (List entity in arrayEntities)
            {
                entity.ListTypeCode = _listTypeCode;
                entity.GroupType = groupType;
                entity.GroupId = groupId;
            }

            _listManager.BulkAdd(arrayEntities);
        }

        /// <summary>
        /// The stored list is loaded and checked first; if it belongs elsewhere,
        /// AccessDeniedException is thrown and nothing is removed.
        /// </summary>
        public void Remove(int entityId)
        {
            CheckCurrentListManagerMembership(entityId);
            _listManager.Remove(entityId);
        }

        public void Remove(IEnumerable<int> entityIds)
        {
            // Every id is checked before the inner call, so a single foreign id aborts the whole
            // batch with nothing removed; the array also avoids enumerating the input twice.
            int[] arrayEntityIds = entityIds.ToArray();
            foreach (int entityId in arrayEntityIds)
            {
                CheckCurrentListManagerMembership(entityId);
            }

            _listManager.Remove(arrayEntityIds);
        }

        /// <summary>
        /// Scoping here comes only from the extended filter; unlike CheckIsExist, no membership
        /// load is made.
        /// </summary>
        public bool IsExist(int entityId, Expression<Func<List, bool>> filter = null)
        {
            return _listManager.IsExist(entityId, ExtendFilterExpression(filter));
        }

        /// <summary>
        /// Two stages: the membership load throws AccessDeniedException for a foreign list, then
        /// the inner check runs with the scoped filter.
        /// </summary>
        public void CheckIsExist(int entityId, Expression<Func<List, bool>> filter = null)
        {
            CheckCurrentListManagerMembership(entityId);
            _listManager.CheckIsExist(entityId, ExtendFilterExpression(filter));
        }

        /// <summary>
        /// Ownership is checked on the stored row found by entity.Id; the incoming entity's own
        /// group and type fields are neither compared nor restamped.
        /// </summary>
        public List Update(List entity)
        {
            CheckCurrentListManagerMembership(entity.Id);
            return _listManager.Update(entity);
        }

        public void Update(IEnumerable<List> entities)
        {
            List[] arrayEntities = entities.ToArray();
            foreach (List entity in arrayEntities)
            {
                CheckCurrentListManagerMembership(entity.Id);
            }

            _listManager.Update(arrayEntities);
        }

        public void BulkUpdate(IEnumerable<List> entities)
        {
            List[] arrayEntities = entities.ToArray();
            foreach (List entity in arrayEntities)
            {
                CheckCurrentListManagerMembership(entity.Id);
            }

            _listManager.BulkUpdate(arrayEntities);
        }

        public void UpdateWithoutUseBizLogic(IEnumerable<List> entities)
        {
            List[] arrayEntities = entities.ToArray();
            foreach (List entity in arrayEntities)
            {
                CheckCurrentListManagerMembership(entity.Id);
            }

            _listManager.UpdateWithoutUseBizLogic(arrayEntities);
        }

        public List Get(int entityId)
        {
            List list = _listManager.Get(entityId);
            // Get loads by id alone, so ownership by this list definition and group is checked after loading
            // and before the list is returned.
            if (list.ListManagerId != _listManagerId || list.GroupId != GetGroupId())
            {
                throw new AccessDeniedException(
                    $"The list with ID {entityId} does not belong to the list manager with ID {_listManagerId} and ListTypeCode '{_listTypeCode}'.");
            }
            return list;
        }

        public IEnumerable<List> GetCollection(Expression<Func<List, bool>> whereExpression)
        {
            return _listManager.GetCollection(ExtendFilterExpression(whereExpression));
        }

        public IEnumerable<List> GetCollection(Expression<Func<List, bool>> whereExpression, IPagingParams queryParams)
        {
            return _listManager.GetCollection(ExtendFilterExpression(whereExpression), queryParams);
        }

        public IEnumerable<List> GetCollection(Expression<Func<List, bool>> whereExpression, IEnumerable<ISortingParams<List>> sorting)
        {
            return _listManager.GetCollection(ExtendFilterExpression(whereExpression), sorting);
        }

        public IEnumerable<List> GetCollection(Expression<Func<List, bool>> whereExpression, IPagingParams queryParams, IEnumerable<ISortingParams<List>> sorting)
        {
            return _listManager.GetCollection(ExtendFilterExpression(whereExpression), queryParams, sorting);
        }

        public IEnumerable<List> GetCollection(Expression<Func<List, bool>> whereExpression, IPagingParams queryParams, IEnumerable<ISortingParams<List>> sorting, IEnumerable<IFieldParam<List>> selectFields)
        {
            return _listManager.GetCollection(ExtendFilterExpression(whereExpression), queryParams, sorting, selectFields);

        }

        public IEnumerable<List> GetCollectionTruncated(Expression<Func<List, bool>> whereExpression, IPagingParams queryParams, IEnumerable<ISortingParams<List>> sorting, IEnumerable<IFieldParam<List>> selectFields)
        {
            return _listManager.GetCollectionTruncated(ExtendFilterExpression(whereExpression), queryParams, sorting, selectFields);

        }

        /// <summary>
        /// The caller's raw SQL is wrapped by ExtendFilterString, so the scope is added as text
        /// rather than as an expression.
        /// </summary>
        public IEnumerable<List> GetCollectionWithCustomWhere(string customWhere)
        {
            return _listManager.GetCollectionWithCustomWhere(ExtendFilterString(customWhere));
        }

        /// <summary>
        /// All parameters are optional; even with a null filter the group and type scope is still
        /// applied.
        /// </summary>
        public IEnumerable<List> GetCollectionNoLock(
            Expression<Func<List, bool>> whereExpression = null, 
            IPagingParams queryParams = null, 
            IEnumerable<ISortingParams<List>> sorting = null, 
            IEnumerable<IFieldParam<List>> selectFields = null)
        {
            return _listManager.GetCollectionNoLock(ExtendFilterExpression(whereExpression), queryParams, sorting, selectFields);
        }

        /// <summary>
        /// Each entity's id is checked as a stored list of this definition and group before
        /// anything is cloned.
        /// </summary>
        public void BulkClone(IEnumerable<List> entities)
        {
            List[] arrayEntities = entities.ToArray();
            foreach (List entity in arrayEntities)
            {
                CheckCurrentListManagerMembership(entity.Id);
            }
            
            _listManager.BulkClone(arrayEntities);
        }

        /// <summary>
        /// applyValidations is passed through unchanged; the membership checks run whatever its
        /// value.
        /// </summary>
        public void BulkRemove(IEnumerable<List> entities, bool applyValidations = true)
        {
            List[] arrayEntities = entities.ToArray();
            foreach (List entity in arrayEntities)
            {
                CheckCurrentListManagerMembership(entity.Id);
            }

            _listManager.BulkRemove(arrayEntities, applyValidations);
        }

        #endregion

        #region Custom methods

        /// <summary>
        /// For example, id 12 loads definition 12, and its ListTypeCode becomes the type used in
        /// every filter and stamped on every add. Calling this again rescopes the same instance.
        /// </summary>
        public void SetListManagerId(int listManagerId)
        {
            _listManagerId = listManagerId;
            _listManagerEntity = _listManagerEntityManager.Get(_listManagerId);
            _listTypeCode = _listManagerEntity.ListTypeCode;
        }

        public int GetListManagerId()
        {
            return _listManagerId;
        }

        /// <summary>
        /// Example with group 7 and type X: "Name='A'" becomes "(Name='A') AND GroupId=7 AND
        /// ListTypeCode='X'". A null or blank filter becomes " GroupId=7 AND ListTypeCode='X'".
        /// </summary>
        private string ExtendFilterString(string filter)
        {
            if (!string.IsNullOrWhiteSpace(filter))
            {
                filter = "(" + filter + ") AND";
            }

            int groupId = GetGroupId();
            // Single quotes in the type code are doubled, the usual SQL literal quoting, so the
            // code stays inside the quoted value; a null type code yields ListTypeCode=''.
            filter += $" GroupId={groupId} AND ListTypeCode='{_listTypeCode?.Replace("'", "''")}'";

            return filter;
        }
        
        /// <summary>
        /// The group id is captured as a local, fixed when this method runs. A null filter returns
        /// the scope condition alone; otherwise the two are combined with And, so a caller's filter
        /// can only narrow the scope, never widen it.
        /// </summary>
        private Expression<Func<List, bool>> ExtendFilterExpression(Expression<Func<List, bool>> filterExpression)
        {
          
            int groupId = GetGroupId();
            Expression<Func<List, bool>> bizLogicFilter =
                 entity => entity.GroupId == groupId && entity.ListTypeCode == _listTypeCode;
            
            if (filterExpression != null)
            {
                return bizLogicFilter.And(filterExpression);
            }
            else
            {
                return bizLogicFilter;
            }
        }

        /// <summary>
        /// "ProjectSpecific" selects the request's ProjId; any other value, including null, selects
        /// DeptId. For example, with ProjId 5 and DeptId 2, a project-specific definition yields 5.
        /// </summary>
        private int GetGroupId()
        {
            if (_listManagerEntity.ListDataSeparatedBy == "ProjectSpecific")
            {
                return _requestContext.ProjId;
            }
            else
            {
                return _requestContext.DeptId;
            }
        }

        /// <summary>
        /// Tests the same setting as GetGroupId, so the GroupType label stamped on added lists
        /// always matches the id chosen there.
        /// </summary>
        private string GetGroupType()
        {
            if (_listManagerEntity.ListDataSeparatedBy == "ProjectSpecific")
            {
                return "ProjId";
            }
            else
            {
                return "DeptId";
            }
        }

        /// <summary>
        /// Makes one extra load per id, and throws AccessDeniedException when the stored list
        /// belongs to another list definition or group. Both ListManagerId and the group are compared here.
        /// </summary>
        private void CheckCurrentListManagerMembership(int entityId)
        {
            // The group is compared against the current request's group, so the same list id can
            // pass for one request and be denied for another.
            List list = _listManager.Get(entityId);
            if (list.ListManagerId != _listManagerId || list.GroupId != GetGroupId())
            {
                throw new AccessDeniedException(
                    $"The list with ID {entityId} does not belong to the list manager with ID {_listManagerId} and ListTypeCode '{_listTypeCode}'.");
            }
        }

        #endregion

        #region Additional overriden methods
        /// <summary>
        /// Returns the inner manager's filter unchanged; the group and type conditions of this
        /// class are not added here.
        /// </summary>
        public Expression<Func<List, bool>> GetBizLogicFilter()
        {
            return _listManager.GetBizLogicFilter();
        }
        #endregion
    }
}
