using System.Collections.Generic;
using System.Linq;
using ServiceStack.OrmLite;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;
using System.Linq.Expressions;
using System;
using ZALNETIA.Core.Contracts.Business;

namespace ZALNETIA.Core.Repository.Repositories
{
    /// <summary>
    /// Test Set Item Data Repository
    /// </summary>
    public class TestSetItemRepository : DataRepositoryBaseWithMapping<TestSetItem, ViewTestSetItem, TableTestSetItem, int>, ITestSetItemRepository
    {
        #region [Fields]

        private readonly ISecurityProvider _securityProvider;
        private readonly ILorbevelRequestContext _lorbevelRequestContext;

        #endregion [Fields]
        #region [Constructor]

        /// <summary>
        /// Creates an instance of <see cref="TestSetItemRepository"/>.
        /// </summary>
        public TestSetItemRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, ISecurityProvider securityProvider, ILorbevelRequestContext lorbevelRequestContext, Contracts.Caching.IQacRepositoryCache qacRepositoryCache) : base(connectionProvider, mapper, qacRepositoryCache)
        {
            _securityProvider = securityProvider;
            _lorbevelRequestContext = lorbevelRequestContext;
        }

        #endregion [Constructor]
        #region [Public Methods]

        /// <summary>
        /// Every item returned by this repository passes through SetAccessToEditOfTestSetItem, so
        /// AllowEdit reflects the current user before callers see it.
        /// </summary>
        public override TestSetItem Get(int entityId)
        {
            var entity = base.Get(entityId);
            SetAccessToEditOfTestSetItem(entity);
            return entity;
        }

        public override TestSetItem Add(TestSetItem entity)
        {
            var result = base.Add(entity);

            SetAccessToEditOfTestSetItem(result);

            return result;
        }

        public override TestSetItem Update(TestSetItem entity)
        {
            var result = base.Update(entity);

            SetAccessToEditOfTestSetItem(result);

            return result;
        }

        /// <summary>
        /// Each item in the page is flagged individually; an empty result is returned unchanged.
        /// </summary>
        public override IEnumerable<TestSetItem> GetCollection(Expression<Func<TestSetItem, bool>> query = null, IPagingParams paging = null, IEnumerable<ISortingParams<TestSetItem>> sorting = null, IEnumerable<IFieldParam<TestSetItem>> selectFields = null)
        {
            var dataList = base.GetCollection(query, paging, sorting, selectFields);

            if (dataList.Any())
            {
                foreach (var item in dataList)
                {
                    SetAccessToEditOfTestSetItem(item);
                }
            }

            return dataList;
        }

        public override IEnumerable<TestSetItem> GetCollectionWithWhereString(string customWhere)
        {
            var dataList = base.GetCollectionWithWhereString(customWhere);

            if (dataList.Any())
            {
                foreach (var item in dataList)
                {
                    SetAccessToEditOfTestSetItem(item);
                }
            }

            return dataList;
        }

        /// <summary>
        /// Users with edit access to tests get AllowEdit set to true, while users without edit
        /// access get it only when they own the item, created the test or are its assignee. A user
        /// id of zero never matches, so unset owner, creator or assignee fields grant nothing.
        /// AllowEdit is never set to false here, so any value already on the item is kept. A null
        /// item is ignored.
        /// </summary>
        private void SetAccessToEditOfTestSetItem(TestSetItem item)
        {
            if (item == null)
            {
                return;
            }

            if (!_securityProvider.HasAccess<Test>(AccessType.Edit))
            {
                if ((item.OwnerUserId != 0 && item.OwnerUserId == _lorbevelRequestContext.UserId)
                || (item.TestCreateUserId != 0 && item.TestCreateUserId == _lorbevelRequestContext.UserId)
                || (item.TestAssigneeUserId != 0 && item.TestAssigneeUserId == _lorbevelRequestContext.UserId))
                {
                    item.AllowEdit = true;
                }
            }
            else
            {
                item.AllowEdit = true;
            }
        }
        #endregion [Public Methods]
    }
}
